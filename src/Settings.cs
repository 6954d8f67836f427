/*
 * Keeps one settings object alive across scene loads, carrying the game type and last-game results
 * between scenes. In a web player build it also counts down a 300 second demo, loads the
 * WebDemoOver scene when the time runs out, and draws the remaining time in red across the top of
 * the screen.
 */
using UnityEngine;
using System;

public class Settings : MonoBehaviour
{
	public static Settings settings;
	public int gameType;
	public float lastGameTime;
	public float lastGameDeaths;
	public int lastGameVictoryType;

	bool demoOver = false;
	float demoTime = 300;
	Font joystix;

	void Awake()
	{
		if(settings == null)
		{
			DontDestroyOnLoad(gameObject);
			settings = this;
		}
		else if(settings != this)
		{
			Destroy(gameObject);
		}
        joystix = (Font)Resources.Load("Fonts/Joystix", typeof(Font));
    }
	
	void Start() { }

	void Update() {
		if (Application.isWebPlayer) {
			// The object survives scene loads, so demoOver stops the countdown afterwards and the
			// demo-over scene is loaded only once.
			if (demoOver) {
				return;
            }
			demoTime -= Time.deltaTime;
			if (demoTime < 0) {
				demoTime = 0;
				demoOver = true;
				Application.LoadLevel("WebDemoOver");
            }
        }
	}

	void OnGUI() {
		if (Application.isWebPlayer) {
			GUIStyle s = new GUIStyle(GUI.skin.label);
			s.font = joystix;
			s.fontSize = 32;
			s.fontStyle = FontStyle.Bold;
			s.alignment = TextAnchor.MiddleCenter;
			s.border = new RectOffset(1, 1, 1, 1);
			s.normal.textColor = Color.red;
			TimeSpan t = TimeSpan.FromSeconds(demoTime);
			// Hours include whole days, so 300 s shows as "00:05:00.000".
			int days = t.Days * 24 + t.Hours;
			string answer = string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", days, t.Minutes, t.Seconds, t.Milliseconds);
			GUI.Label(new Rect(0, 0, Screen.width, 100), "REMAINING DEMO TIME: " + answer, s);
        }
    }
}
