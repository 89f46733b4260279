/*
 * Moves the target marker onto the level slot for the saved GameState and labels it with that
 * level's reward. SetTarget copies the slot's local position and writes the reward into the
 * marker's first child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLevelScr : MonoBehaviour {
    public GameObject[] levels;
    public GameObject target;
	// Use this for initialization
	public void Start () {
        SetTarget(Saves_J.GameState - 1);
	}
	
    public void SetTarget(int nTarget)
    {
        Vector3 pos = levels[nTarget].GetComponent<RectTransform>().localPosition;
        Debug.Log(pos);
        target.GetComponent<RectTransform>().localPosition = pos;
        SetTargetReward(target.transform.GetChild(0).GetComponent<Text>(), nTarget);
        Debug.Log(target.GetComponent<RectTransform>().anchoredPosition);
    }

    public void SetTargetReward(Text t, int state)
    {
        string it = string.Empty;
        // States 0 to 3 map to a dollar label, and any other state leaves the text empty.
        switch (state)
        {
            case 0:
                it = "$50";
                break;
            case 1:
                it = "$200";
                break;
            case 2:
                it = "$300";
                break;
            case 3:
                it = "$500";
                break;
        }
        t.text = it;

    }
}
