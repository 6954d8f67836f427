/*
 * Holds the single game instance and counts total play time every frame. At scene start it
 * activates the starting room, parents the player under it, centres the camera on it and places
 * the player at the door given by startPosition.
 */
using UnityEngine;

public class TheGame : MonoBehaviour
{
	public static TheGame theGame;
	public Room startRoom;
	public int startPosition;
	public float gameTime;
	public Room currentRoom;

	void Awake()
	{
		if(theGame == null)
		{
			theGame = this;
		}
		else if(theGame != this)
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		startRoom.ForceActivation();
		PlayerAvatar.player.transform.parent = startRoom.transform;
		Camera.main.transform.position = new Vector3(startRoom.transform.position.x, startRoom.transform.position.y, Camera.main.transform.position.z);
		// startDoor must be set before UpdatePlayerPosition, which reads it.
		PlayerAvatar.player.startDoor = startPosition;
		startRoom.UpdatePlayerPosition();
		RoomNameLabel.label.UpdateText(startRoom);
	}

	void Update() {
		gameTime += Time.deltaTime;
    }
}
