using UnityEngine;

public class GameOver : MonoBehaviour {
	private Font joystix;
	void Awake() {
		joystix = (Font)Resources.Load("Fonts/Joystix", typeof(Font));
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pressed enter or space, 
		if (
            Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Space) 
            || Input.GetButton("Start") || Input.GetButton("Confirm")) { 
			// Restarts the current room and removes this overlay; GetKey and GetButton fire on
			// every frame a key is held.
			PlayerAvatar.player.RestartRoom();
			Destroy(gameObject);
		}

        // clicked esc or x, return to title
		if (
            Input.GetKey(KeyCode.Escape)
            || Input.GetButton("Select")) { 
			// Loads scene index 0 in the build list, not a scene by name.
			Application.LoadLevel(0);
		}

    }

	
	void OnGUI()
	{
		GUIStyle customGuiStyle = new GUIStyle(GUI.skin.label);
		customGuiStyle.font = joystix;
		customGuiStyle.fontSize = 16;
		customGuiStyle.alignment = TextAnchor.LowerCenter;
		customGuiStyle.border = new RectOffset(1,1,1,1);
		
		GUI.Label(new Rect(0, Screen.height-40, Screen.width, 20), "SPACE TO CONTINUE / ESC TO QUIT", customGuiStyle);
	}
}
