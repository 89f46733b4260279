/*
 * Steps a first-run tutorial through five panels, called in order from ShowFirstTutorial to
 * StartGame. Each step lifts one highlighted UI element to sibling index 20 so it draws above the
 * dark backdrop. savePos holds that element's old index so the next step can put it back before
 * lifting the next one. StartGame ends the tutorial and clears firstStart so the tutorial does not
 * start again.
 */
using UnityEngine;

public class TutorialsManag_G : MonoBehaviour
{
    public GameObject zeroTut;
    public GameObject firstTut;
    public GameObject secondTut;
    public GameObject thirdTut;
    public GameObject fouthTut;

    public GameObject backgrBlack;
    public GameObject player;
    public GameObject playerKaluza;
    public GameObject panelOffers;
    public GameObject boostButton;
    public GameObject spinOffers;

    /// <summary>
    /// Static and true while the tutorial is on screen, so other scripts can read it without a
    /// reference.
    /// </summary>
    public static bool showTut = false;

    int savePos;
    // Use this for initialization
    void Start()
    {
        if(Saves_J.firstStart)
            ShowFirstTutorial();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowFirstTutorial()
    {
        backgrBlack.SetActive(true);
        zeroTut.SetActive(true);
        player.SetActive(false);

        showTut = true;
        playerKaluza.SetActive(false);
        AdManager_H.Instance.HideBanner();
    }

    public void ShowSecondTutorial()
    {
        zeroTut.SetActive(false);
        firstTut.SetActive(true);
    }

    public void ShowThirdTut()
    {
        savePos = panelOffers.transform.GetSiblingIndex();
        panelOffers.transform.SetSiblingIndex(20);
        firstTut.SetActive(false);
        secondTut.SetActive(true);
        player.SetActive(true);
    }

    public void ShowFourthTut()
    {
        secondTut.SetActive(false);
        panelOffers.transform.SetSiblingIndex(savePos);
        // Order matters: the previous element is restored from savePos before savePos is
        // overwritten with the next element's index.
        savePos = boostButton.transform.GetSiblingIndex();
        boostButton.transform.SetSiblingIndex(20);
        thirdTut.SetActive(true);
    }

    public void ShowFifthTut()
    {
        boostButton.transform.SetSiblingIndex(savePos);
        savePos = spinOffers.transform.GetSiblingIndex();
        spinOffers.transform.SetSiblingIndex(20);
        thirdTut.SetActive(false);
        fouthTut.SetActive(true);
    }

    public void StartGame()
    {
		// Sets timeScale to 1 whatever value it had during the tutorial.
		Time.timeScale = 1f;
        fouthTut.SetActive(false);
        spinOffers.transform.SetSiblingIndex(savePos);
        backgrBlack.SetActive(false);
        playerKaluza.SetActive(true);
        showTut = false;
        Saves_J.firstStart = false;
        AdManager_H.Instance.ShowBanner();
    }
}
