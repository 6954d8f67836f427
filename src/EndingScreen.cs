/*
 * Shows the result of the finished run and records it in the achievement store as soon as the
 * scene wakes. Awake picks the title and description from Settings.settings.lastGameVictoryType,
 * builds the time and death stats, then updates best times and the win count and saves to disk.
 * Each second Update may garble one character of the title and description, always starting from
 * unaltered copies, and OnGUI draws all three texts. Confirm, Start, space or return go back to
 * the title screen.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System;

public class EndingScreen : MonoBehaviour {
	private Font joystix;
	
	public string endText;
	private string backupEndText;
	public string endDescription;
	private string backupEndDescription;
	public string endStats;
	
	private System.Random r = new System.Random();
	private float timerCounter;
	private bool held;
	private int timer = 1;

	void Awake() {
		joystix = (Font)Resources.Load("Fonts/Joystix", typeof(Font));
		switch(Settings.settings.lastGameVictoryType) {
			case(0):
				endText = "VERY BAD END";
				endDescription = "WITHOUT ALL OF PLAYERS'S HEART\nPLAYER CANNOT WIN.";
				break;
			case(1):
				endText = "GOOD? END?";
				endDescription = "Player won,\n but you took the easy way";
				break;
			case(2):
				endText = "NICE END";
				endDescription = "Player and player's love are\n happy together.\nThanks to you.";
				break;
			case(3):
				endText = "GREAT END";
				endDescription = "Player cannot believe you did this.";
				break;
			default:
				endText = "VERY BAD END";
				endDescription = "Player cannot win without all of Player's heart.";
				break;
		}
		
		
		TimeSpan ts = TimeSpan.FromSeconds(Settings.settings.lastGameTime);
		string time = string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        endStats = "Time:\n" + time + 
		"\nDeaths:\n" + Settings.settings.lastGameDeaths + "\n";
		
		backupEndText = endText;
		backupEndDescription = endDescription;

        //Record new time if appropriate
        // and deaths/wins
        AchievementManager.achievementManager.UpdateTime(ts.TotalSeconds, Settings.settings.gameType, Settings.settings.lastGameVictoryType > 0);
        if (Settings.settings.lastGameVictoryType > 0) {
            AchievementManager.achievementManager.IncreaseWinCount();
        }
        AchievementManager.achievementManager.SaveData();
	} 

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame

	
	void Update () {
		timerCounter += Time.deltaTime;
		if(timerCounter >= timer) {
			timerCounter = 0;
			// Garbling the saved originals keeps damage from piling up, so at most one character
			// differs at any moment.
			endText = GarbleText(backupEndText);		
			endDescription = GarbleText(backupEndDescription);
		}
		
		if(Input.GetButton("Confirm") || Input.GetButton("Start") || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return))
		{
			Application.LoadLevel("TitleScreen");
		}
	}

	
	void OnGUI()
	{
		GUIStyle customGuiStyle = new GUIStyle(GUI.skin.label);
		customGuiStyle.font = joystix; 
		customGuiStyle.fontSize = 16;
		customGuiStyle.alignment = TextAnchor.LowerCenter;
		customGuiStyle.border = new RectOffset(1,1,1,1);
		
		float h = Screen.height/2f;

		// Labels stack up from the bottom prompt: the description at a quarter of the height, the
		// stats at half, and the 100 point title at the top.
		GUI.Label(new Rect(0, Screen.height-40, Screen.width, 20), "Press space or confirm to reapproach menu screen.", customGuiStyle);
		customGuiStyle.fontSize = 32;
		GUI.Label(new Rect(0, h/2, Screen.width, 120), endDescription, customGuiStyle);
		GUI.Label(new Rect(0, h, Screen.width, 160), endStats, customGuiStyle);

		customGuiStyle.fontSize = 100;
		GUI.Label(new Rect(0, 0, Screen.width, 100), endText, customGuiStyle);
	}
	
	private string GarbleText(string text) {
		// Half the time one random character is swapped for a random one from the punctuation set,
		// so "NICE END" at index 2 could become "NI#E END"; otherwise the text comes back
		// unchanged.
		if(r.Next(100) < 50) {
			int i = r.Next(text.Length);
			string garble = "!#$%&'(),./<>?";
			StringBuilder sb = new StringBuilder(text);
			sb.Remove(i, 1);
			int g = r.Next(garble.Length);
			sb.Insert(i, garble.Substring(g, 1));
			return sb.ToString();
		}
		else
			return text;
	}
}
