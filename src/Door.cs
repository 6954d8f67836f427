/*
 * Moves the player between rooms through a trigger, and handles locks, the on-screen prompt and
 * the lock state that rooms save and restore. A lockType below 0 marks an unusable door, 0 an open
 * one, and a positive value the index in Inventory.inventory.keys of the key that opens it; the
 * same number picks the door sprite. While the player stands in an open doorway a prompt is drawn,
 * and entering moves the player, the camera and the active room to destinationRoom. Save and Reset
 * snapshot and restore lockType.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	private Font joystix;

	public int lockType;
	
	private int backupLockType;
	public Room destinationRoom;
	public int direction;

	private SpriteRenderer spriteRenderer;
	private Sprite[] sprites;
	public bool playerInDoorway;

	void Awake() {
		tag = "Door";
		spriteRenderer = GetComponent<SpriteRenderer>();
		sprites = Resources.LoadAll<Sprite>("doors");
        backupLockType = lockType;

		if(lockType >= 0) {
									spriteRenderer.sprite = sprites[lockType];

		}
		else {
			spriteRenderer.enabled = sprites[8];
		}		
		joystix = (Font)Resources.Load("Fonts/Joystix", typeof(Font));
	}

	// Use this for initialization
	void Start () {
	
		if(lockType < 0) { 
			spriteRenderer.sprite = sprites[8];
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
        void  OnTriggerExit2D(Collider2D collider){
        if (collider.gameObject.tag == "Player") {
			playerInDoorway = false;
		}
    }
    void OnTriggerStay2D(Collider2D collider)
	{ 
		// Player entered a door
		if(collider.gameObject.tag == "Player")
		{
            // door cannot be used
			if(lockType < 0)
			{
				return;
			}
            // have key, but not the type needed
			if(lockType > 0 && !Inventory.inventory.keys[lockType])
			{
				return;
			}
            // have correct key, lets unlock the door
			if(lockType > 0 && Inventory.inventory.keys[lockType]) {
				Inventory.inventory.keys[lockType] = false;
				lockType = 0;
				spriteRenderer.sprite = sprites[lockType];
				MusicManager.musicManager.PlayDoorUnlock();
			}
			
			playerInDoorway = true;
			if(!PlayerAvatar.player.enterDoor){return;}
			if(destinationRoom == null){return;}
			
			print ("Player entered door #"+direction+" to Room #"+destinationRoom.roomNumber);	

			// has key/no key, lets open the door
			MusicManager.musicManager.PlayDoorOpen();

			// Get away from previous room
			Room sourceRoom = PlayerAvatar.player.gameObject.transform.parent.GetComponent<Room>();
			
			// Activate the new room and save
			destinationRoom.gameObject.SetActive(true);
				
			// Set the player
			PlayerAvatar.player.transform.parent = destinationRoom.transform;
			   
            // sourceRoom was read from the player's parent before the reparenting; reading it
            // afterwards would return the destination room. It is saved before it is switched off.
            sourceRoom.Save();
			sourceRoom.gameObject.SetActive(false);

			
			// Move the camera
			Camera.main.transform.position = new Vector3(destinationRoom.transform.position.x, destinationRoom.transform.position.y, Camera.main.transform.position.z);
			
			// Doors are numbered so that opposite sides differ by 2: entering through door 1
			// places the player at door 3 of the next room, and door 3 leads to door 1.
			int oppositeDoor = - 1;
			if(direction < 2) {
				oppositeDoor = direction + 2;
			}
			else {
				oppositeDoor = direction - 2;
			}
			
			// Move the player
			PlayerAvatar.player.startDoor = oppositeDoor;
			PlayerAvatar.player.lastDoor = direction;
			PlayerAvatar.player.body2D.velocity = Vector3.zero;
			
			// Wake up new room
			destinationRoom.UpdatePlayerPosition();
			RoomNameLabel.label.UpdateText(destinationRoom);

            // The inventory is saved after every room change, along with the source room.
            Inventory.inventory.Save();
			playerInDoorway = false;
		}
    }
    void OnGUI()
	{
		if(playerInDoorway){
			GUIStyle customGuiStyle = new GUIStyle(GUI.skin.label);
			customGuiStyle.font = joystix; 
			customGuiStyle.fontSize = 16;
			customGuiStyle.alignment = TextAnchor.LowerCenter;
			customGuiStyle.border = new RectOffset(1,1,1,1);
			
			GUI.Label(new Rect(0, Screen.height-40, Screen.width, 20), "SPACE TO ENTER DOOR", customGuiStyle);
		}
	}

    /// <summary>
    /// Makes the current lock, including a door unlocked since the last save, the one that Reset
    /// will restore.
    /// </summary>
    public void Save() {
        print ("Saving door");
        backupLockType = lockType;
    }

    public void Reset() {
        lockType = backupLockType;
        if(lockType >= 0) { 
							spriteRenderer.sprite = sprites[lockType];
		}
		else {
			spriteRenderer.enabled = sprites[8];				
		}
    }
}
