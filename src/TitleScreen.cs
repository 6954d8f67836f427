/*
 * Runs the title menu: up and down input moves a selection, Confirm or Start opens the chosen mode
 * or scene, and the menu is drawn with immediate-mode GUI. Awake keeps clean copies of the title
 * and menu strings. Once a second, Update rebuilds each displayed string from its clean copy, with
 * a random chance of one character swapped for a symbol, so the glitches never pile up.
 */
using UnityEngine;
using System;

public class TitleScreen : MonoBehaviour
{
	Font joystix;
	public int selected;
	public string gameTitle = "VIDEGOAME";
	public string[] menuItems = new string[5] { "START GOOD ENDING", "START BAD ENDING", "START SPEEDRUN", "ACHIEVEMENTS", "QUIT" };
	public string[] menuDescriptions = new string[5] { "START THE NORMAL GAME", "FIND YOUR LOVE... SOONER", "TRY TO BEAT YOUR BEST TIME", "SEE YOUR ACHIEVEMENTS", "EXIT THE GAME" };
	string backupGameTitle;
	string[] backupMenuItems = new string[5];
	string[] backupMenuDescriptions = new string[5];
	int timer = 1;
	float timerCounter;
	System.Random r = new System.Random();
	bool held = false;

	void Awake() {
		joystix = (Font)Resources.Load("Fonts/Joystix", typeof(Font));
		backupGameTitle = gameTitle;
		for (int i = 0; i < menuItems.Length; i++) {
			backupMenuItems[i] = menuItems[i];
			backupMenuDescriptions[i] = menuDescriptions[i];
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		timerCounter += Time.deltaTime;
		if (timerCounter >= timer) {
			timerCounter = 0;
			gameTitle = GarbleText(backupGameTitle);
			for (int i = 0; i < menuItems.Length; i++) {
				menuItems[i] = GarbleText(backupMenuItems[i]);
				menuDescriptions[i] = GarbleText(backupMenuDescriptions[i]);
			}
		}

		// held makes one press move the selection by one step; it clears only once both the keys
		// and the vertical axis are back to neutral.
		if (!held) {
			if (VerticalInput() || Mathf.Abs((int)Input.GetAxisRaw("Vertical")) > 0) {
				held = true;
				if (Input.GetKey(KeyCode.DownArrow) ||
					Input.GetKey(KeyCode.S) ||
					(int)Input.GetAxisRaw("Vertical") > 0) {
					// The selection clamps instead of wrapping: pressing down at 4 stays at 4, and
					// pressing up at 0 stays at 0.
					selected = (selected + 1) >= menuItems.Length ? menuItems.Length - 1 : (selected + 1);
				}
				else if (Input.GetKey(KeyCode.UpArrow) ||
					Input.GetKey(KeyCode.W) ||
					(int)Input.GetAxisRaw("Vertical") < 0) {
					selected = (selected - 1) < 0 ? 0 : (selected - 1);
				}
			}
		}
		else if ((int)Input.GetAxisRaw("Vertical") == 0 && !VerticalInput()) {
			held = false;
        }

		if (Input.GetButton("Confirm") || Input.GetButton("Start")) {
			ActivateMenuItem();
		}

		if (Input.GetButton("Select") || Input.GetKey(KeyCode.Escape)) {
			// Select or Escape only moves the cursor to QUIT; Confirm is still needed to leave.
			selected = 4;
		}
	}

	void ActivateMenuItem() {
		// Each choice clears the last victory type; the first three items set gameType 1, 0 and 2
		// in that order before loading the rooms scene.
		Settings.settings.lastGameVictoryType = 0;
		switch (selected) {
			case 0:
				Settings.settings.gameType = 1;
				Application.LoadLevel("rooms");
				break;
			case 1:
				Settings.settings.gameType = 0;
				Application.LoadLevel("rooms");
				break;
			case 2:
				Settings.settings.gameType = 2;
				Application.LoadLevel("rooms");
				break;
			case 3:
				Application.LoadLevel("Achievements");
				break;
			case 4:
				Application.Quit();
				break;
			default:
				break;
		}
	}

	void OnGUI() {
		GUIStyle gs = new GUIStyle(GUI.skin.label);
		gs.font = joystix;
		gs.fontSize = 16;
		gs.alignment = TextAnchor.MiddleCenter;
		gs.border = new RectOffset(1, 1, 1, 1);
		// Items stack downward 20 pixels apart from the vertical middle, so item 2 is drawn at
		// midY + 40.
		float midY = Screen.height / 2f;
		int i = 0;
		foreach (string item in menuItems) {
			string text = item;
			if (i == selected) {
				text = ">" + text + "<";

			}
			GUI.Label(new Rect(0, midY + i * 20, Screen.width, 20), text, gs);
			i++;
        }
		GUI.Label(new Rect(0, Screen.height - 40, Screen.width, 20), menuDescriptions[selected], gs);

		gs.fontSize = 100;
		GUI.Label(new Rect(0, 0, Screen.width, 100), gameTitle, gs);

		gs.fontSize = 16;
		gs.normal.textColor = Color.gray;
		GUI.Label(new Rect(0, midY + midY / 2, Screen.width, 20), "ADJUST VOLUME WITH +/-", gs);
    }

	string GarbleText(string text) {
		// About half of the calls return the text unchanged.
		if (r.Next(100) < 50) {
			int index = r.Next(text.Length);
			string garble = "!#$%&'(),./<>?";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
			// One character is removed and one symbol is put back at the same index, so the length
			// stays the same: "QUIT" can become "QU?T".
			sb.Remove(index, 1);
			int i = r.Next(garble.Length);
			sb.Insert(index, garble.Substring(i, 1));
			return sb.ToString();
		}
		else {
			return text;
        }
    }

	bool VerticalInput() {
		return Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) || 
			Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S);
    }
}
