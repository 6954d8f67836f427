using UnityEngine;

/// <summary>
/// Keys by Door.lockType and the pieces of Player's heart; Save keeps a restore point for Reset.
/// </summary>
public class Inventory : MonoBehaviour {
	public static Inventory inventory;

	/// <summary>
	/// Indexed by Door.lockType, 1 to 7; entry 0 is unused.
	/// </summary>
	public bool[] keys = new bool[8];
	/// <summary>
	/// One entry per piece of the heart; its length is the number of pieces.
	/// </summary>
	public bool[] heartPieces = new bool[2];

	bool[] savedKeys;
	bool[] savedHeartPieces;

	void Awake() {
		inventory = this;
		Save();
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public bool HasFullHeart() {
		foreach(bool piece in heartPieces) {
			if(!piece) { return false; }
		}
		return true;
	}

	public void Save() {
		savedKeys = (bool[])keys.Clone();
		savedHeartPieces = (bool[])heartPieces.Clone();
	}

	/// <summary>
	/// Goes back to what the last Save held.
	/// </summary>
	public void Reset() {
		keys = (bool[])savedKeys.Clone();
		heartPieces = (bool[])savedHeartPieces.Clone();
	}
}
