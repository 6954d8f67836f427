/*
 * Represents one room. Awake gathers the resettable objects beneath it (keys, push blocks,
 * switches and both kinds of bat) and its four optional doors, then deactivates the room until
 * ForceActivation turns it on. UpdatePlayerPosition places the player just inside the door it
 * entered by and makes this room current for both the player and TheGame. Save and Reload forward
 * to every gathered object, so the whole room checkpoints and rolls back together.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour {
	public Door northDoor, eastDoor, southDoor, westDoor;
	public int roomNumber;
	public string roomName;
	List<Key> keys = new List<Key>();
	List<PushBlock> pushBlocks = new List<PushBlock>();
	List<Switch> switches = new List<Switch>();
	List<DumbBat> dumbBats = new List<DumbBat>();
	List<HomeBat> homeBats = new List<HomeBat>();
	List<Door> doors = new List<Door>();

	void Awake() {
		foreach (Transform t in GetComponentsInChildren<Transform>())
        {
			// A transform with no parent is skipped, which leaves out the room itself when it sits
			// at the scene root.
			if (t.parent) {
				GameObject go = t.gameObject;
				Key k = go.GetComponent<Key>();
				if (k) { keys.Add(k); }
				PushBlock pb  = go.GetComponent<PushBlock>();
				if (pb) { pushBlocks.Add(pb); }
				Switch s = go.GetComponent<Switch>();
				if (s) { switches.Add(s); }
				DumbBat b = go.GetComponent<DumbBat>();
				if (b) { dumbBats.Add(b); }
				HomeBat hb = go.GetComponent<HomeBat>();
				if (hb) { homeBats.Add(hb); }
			}
			if (northDoor) { doors.Add(northDoor); }
			if (eastDoor) { doors.Add(eastDoor); }
			if (southDoor) { doors.Add(southDoor); }
			if (westDoor) { doors.Add(westDoor); }
		}

		// An inactive room is neither drawn nor updated until something such as ForceActivation
		// turns it on.
		gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdatePlayerPosition() {

		// The camera position is the fallback when no door case applies, for example startDoor 4
		// or an unassigned door; z keeps the player's own depth.
		Vector3 pos = Camera.main.transform.position;

		Vector3 newPlayerPosition = new Vector3(pos.x, pos.y, PlayerAvatar.player.transform.position.z);
		// startDoor 0 to 3 means north, east, south, west, and the player lands one unit inside
		// that door: a north door at (5, 4) puts the player at (5, 3).
		switch (PlayerAvatar.player.startDoor) {

			case 0: // north
				if (northDoor) {
					newPlayerPosition.x = northDoor.transform.position.x;
					newPlayerPosition.y = northDoor.transform.position.y - 1;
				}
				break;
			case 1: // east
				if (eastDoor) {
					newPlayerPosition.x = eastDoor.transform.position.x - 1;
					newPlayerPosition.y = eastDoor.transform.position.y;
				}
				break;
			case 2: // south
				if (southDoor) {
					newPlayerPosition.x = southDoor.transform.position.x;
					newPlayerPosition.y = southDoor.transform.position.y + 1;
				}
				break;
			case 3: // west
				if (westDoor) {
					newPlayerPosition.x = westDoor.transform.position.x + 1;
					newPlayerPosition.y = westDoor.transform.position.y;
				}
				break;
			default:
				break;
		}
		PlayerAvatar.player.transform.position = newPlayerPosition;
		PlayerAvatar.player.spawnPosition = newPlayerPosition;
		PlayerAvatar.player.currentRoom = this;
		TheGame.theGame.currentRoom = this;
	}

	public void ForceActivation() {
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Restores each object to what its last Save captured, or to the start values that push blocks
	/// and switches record in their own Awake.
	/// </summary>
	public void Reload() {
		foreach (Door door in doors) {
			door.Reset();
        }
		foreach(Key key in keys) {
			key.Reset();
		}
		foreach(PushBlock pushBlock in pushBlocks) {
			pushBlock.Reset();
		}
		foreach(Switch s in switches) {
			s.Reset();
		}
		foreach(DumbBat bat in dumbBats) {
			bat.Reset();
		}
		foreach(HomeBat bat in homeBats) {
			bat.Reset();
		}
	}

	public void Save() {
		foreach (Door door in doors) {
			door.Save();
		}
		foreach (Key key in keys) {
			key.Save();
		}
		foreach (PushBlock pushBlock in pushBlocks) {
			pushBlock.Save();
		}
		foreach (Switch s in switches) {
			s.Save();
        }
		foreach (DumbBat bat in dumbBats) {
			bat.Save();
		}
		foreach (HomeBat bat in homeBats) {
			bat.Save();
		}
	}
}
