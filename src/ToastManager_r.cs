using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short messages at the bottom of the screen. Any thread, an ad callback too, may hand one in; the
/// ToastManager_r in the scene shows them in turn on the main thread, each for two seconds.
/// </summary>
public class ToastManager_r : MonoBehaviour
{
    static readonly ConcurrentQueue<string> messages = new ConcurrentQueue<string>();

    public Text toastText;

    float shownFor;

    public static void showToastOnUiThread(string message)
    {
        messages.Enqueue(message);
    }

    void Update()
    {
        string message;
        if (toastText.gameObject.activeSelf)
        {
            shownFor += Time.deltaTime;
            if (shownFor >= 2f)
            {
                toastText.gameObject.SetActive(false);
            }
        }
        else if (messages.TryDequeue(out message))
        {
            toastText.text = message;
            toastText.gameObject.SetActive(true);
            shownFor = 0;
        }
    }
}
