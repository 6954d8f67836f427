using UnityEngine;

/// <summary>
/// Pick-up for a door key, or for a piece of Player's heart when heartPiece is set; keyType indexes
/// Inventory.keys or Inventory.heartPieces.
/// </summary>
public class Key : MonoBehaviour {
	public int keyType;
	public bool heartPiece;
	public bool taken;

	private bool wasTaken;

	void Awake() {
		tag = "Key";
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// Taken once; a hidden one, such as a bat's item before it drops, has its collider off.
		if(taken) { return; }
		if(collider.gameObject.tag == "Player") {
			if(heartPiece) {
				Inventory.inventory.heartPieces[keyType] = true;
			}
			else {
				Inventory.inventory.keys[keyType] = true;
			}
			taken = true;
			gameObject.SetActive(false);
		}
	}

	public void Save() {
		wasTaken = taken;
	}

	/// <summary>
	/// Restores the taken state from the last Save.
	/// </summary>
	public void Reset() {
		taken = wasTaken;
		gameObject.SetActive(!taken);
	}
}
