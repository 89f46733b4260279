using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton for the main screen: the cube tap, the counter faces, the cube's sprite, the
/// congratulation popup, and the internet check in front of the ad and offer actions.
/// </summary>
public class UiManager_O : MonoBehaviour
{
    public static UiManager_O Instance;

    public GameObject congrAlert;
    public Text congrText;

    public SpriteRenderer cube;

    /// <summary>
    /// One counter a digit of the remaining clicks, the highest first.
    /// </summary>
    public CountertScr[] counters;

    CubeState cubeState;

    int clickPower = 1;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        cubeState = new CubeState(cube);
    }

    void Start()
    {
        cubeState.SetCubeState();
    }

    void Update()
    {
        cubeState.CheckCubeState();
        string digits = Saves_J.clicksNeed.ToString().PadLeft(counters.Length, '0');
        for (int i = 0; i < counters.Length; i++)
        {
            // Rotate refuses a new digit while the counter is turning, so it is offered every frame.
            counters[i].Rotate(digits[i].ToString());
        }
    }

    /// <summary>
    /// The cube's button. clicksNeed counts down, so each tap takes the click power off it.
    /// </summary>
    public void ClickCube()
    {
        Saves_J.clicksNeed -= clickPower;
    }

    /// <summary>
    /// Wired to Boosters.boostEevnt: 2 while the boost runs, 1 after.
    /// </summary>
    public void SetClickPower(int power)
    {
        clickPower = power;
    }

    public void CheckInternetConnection(Action action)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ToastManager_r.showToastOnUiThread("No internet connection!");
            return;
        }
        action();
    }

    public void ShowOfferCongr(int clicks)
    {
        ShowCongr("Congratulations! You earned " + clicks + " clicks", clicks);
    }

    public void ShowSpinCongr(int clicks)
    {
        ShowCongr("You won " + clicks + " clicks!", clicks);
    }

    void ShowCongr(string message, int clicks)
    {
        Saves_J.clicksNeed -= clicks;
        congrText.text = message;
        congrAlert.SetActive(true);
    }

    public void HideCongr()
    {
        congrAlert.SetActive(false);
    }
}
