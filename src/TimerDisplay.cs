using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Shows the run time from TheGame.gameTime.
/// </summary>
public class TimerDisplay : MonoBehaviour {
	Text timerDisplay;
	
	// Use this for initialization
	void Start () {
		timerDisplay = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		TimeSpan t = TimeSpan.FromSeconds(TheGame.theGame.gameTime);
		// For example, 75.25 s shows "00:01:15.250"; Hours stays in 0..23.
		timerDisplay.text = string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
	}
}
