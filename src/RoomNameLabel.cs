/*
 * Keeps a single label instance in a static field, destroying duplicates, and writes "Room N:
 * name" for a given room into its GUIText.
 */
using UnityEngine;

public class RoomNameLabel : MonoBehaviour
{
	public static RoomNameLabel label;

	void Awake()
	{
		if(label == null)
		{
			label = this;
		}
		else if(label != this)
		{
			Destroy(gameObject);
		}
	}

	void Start() { }

	void Update() { }
	
	public void UpdateText(Room room)
	{
		GetComponent<GUIText>().text = "Room " + room.roomNumber + ": " + room.roomName;
	}
}
