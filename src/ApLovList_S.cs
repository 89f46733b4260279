using UnityEngine;

public class ApLovList_S : MonoBehaviour
{
    [HideInInspector]
    public APLov_S ap;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Receives AppLovin event strings. ap is assigned by AdManager_H in Awake.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        ap.ApplovinEvent(ev);
    }
}
