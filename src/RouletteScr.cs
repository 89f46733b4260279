/*
 * Forwards stopFunc's int argument to the listeners wired to eventStop in the inspector.
 */
using UnityEngine.Events;
using UnityEngine;

[System.Serializable]
public class UnityEventInt : UnityEvent <int>{ }

public class RouletteScr : MonoBehaviour {
    public UnityEventInt eventStop;

    public void stopFunc (int i)
    {
        eventStop.Invoke(i);
    }
}
