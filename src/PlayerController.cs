/*
 * Turns keyboard, gamepad and mouse input into a movement direction and speed each frame, and
 * passes facing and door-entry flags to the shared PlayerAvatar.player. Every Update starts again
 * from no movement, speed 3 and no door entry. Keys and axes then set the values, and a held mouse
 * button is read after them, so nothing carries over from the previous frame.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public Vector2 moving;
	public float speed = 3;
	public Vector2 raw;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		raw.x = (int)Input.GetAxisRaw("Horizontal");
		raw.y = (int)Input.GetAxisRaw("Vertical");
		// Clearing first means a direction lasts only while its input is held.
		moving.x = moving.y = 0;
		speed = 3;
		PlayerAvatar.player.enterDoor = false;

		if (Input.GetKey(KeyCode.Space) || Input.GetButton("Confirm")) {
			PlayerAvatar.player.enterDoor = true;
		}

		if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) || (int)Input.GetAxisRaw("Horizontal") > 0) {
			moving.x = 1;
			PlayerAvatar.player.which = 4;
			PlayerAvatar.player.UpdateSprite();
		}
		else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || (int)Input.GetAxisRaw("Horizontal") < 0) {
			moving.x = -1;
			PlayerAvatar.player.which = 2;
			PlayerAvatar.player.UpdateSprite();
		}

		// Vertical is tested after horizontal, so on a diagonal the vertical facing, 6 or 0, is
		// the one left on the avatar.
		if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) || (int)Input.GetAxisRaw("Vertical") < 0) {
			moving.y = 1;
			PlayerAvatar.player.which = 6;
			PlayerAvatar.player.UpdateSprite();
		}
		else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S) || (int)Input.GetAxisRaw("Vertical") > 0) {
			moving.y = -1;
			PlayerAvatar.player.which = 0;
			PlayerAvatar.player.UpdateSprite();
		}

		// Slow and Run stack: holding both gives 3 / 2 * 2 = 3, and Stop, tested last, ends at 0
		// whatever else is held.
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.X) || Input.GetButton("Slow")) {
			speed = speed / 2;
		}

		if (Input.GetKey(KeyCode.Z) || Input.GetKey(KeyCode.LeftAlt) || Input.GetButton("Run")) {
			speed = speed * 2;
		}

		if (Input.GetKey(KeyCode.C) || Input.GetButton("Stop")) {
			speed = 0;
		}

		if (Input.GetKey(KeyCode.Escape) || Input.GetButton("Select")) {
			Application.LoadLevel("TitleScreen");
		}

		if (Input.GetKey(KeyCode.F1)) {
			PlayerAvatar.player.currentRoom.UpdatePlayerPosition();
		}

		if (Input.GetKey(KeyCode.F2))
		{
			PlayerAvatar.player.HandleDeath();
		}
			
	
		#region touching
		if (Input.GetMouseButton(0)) {
			Vector3 playerPosition = this.transform.position;
			Vector3 touchPosition = Input.mousePosition;
			touchPosition.z = 10;
			touchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
			
			// The mouse overwrites the key direction on each axis where the pointer is not level
			// with the player; an equal coordinate keeps the key result.
			if (touchPosition.x > playerPosition.x) {
				moving.x = 1;
			}
			else if (touchPosition.x < playerPosition.x) {
				moving.x = -1;
			}
			
			if (touchPosition.y > playerPosition.y) {
				moving.y = 1;
			}
			else if (touchPosition.y < playerPosition.y) {
				moving.y = -1;
			}
		}
		#endregion
	}
	
	
}
