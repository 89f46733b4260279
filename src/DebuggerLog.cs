using UnityEngine;

public class DebuggerLog : MonoBehaviour {
	public bool showLog = false;
	// Use this for initialization
	void Awake () {
		// Awake runs before Start, so logging is off before other scripts' Start calls can log.
		if (!showLog)
		{
			Debug.unityLogger.logEnabled = false;
		}
	}
}
