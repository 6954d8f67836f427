/*
 * A pickup that raises the player's sanity by 1, or lowers it by 1 when DOOF is set, then hides
 * itself until room state is reset.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	public bool DOOF;
	public bool pickedUp;
	SpriteRenderer spriteRenderer;
	
	private bool wasPickedUp;
	
	void Awake() { 
		tag = "Food";
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () { 
		if(pickedUp) { return; }
	}
	
	void OnTriggerEnter2D(Collider2D collider) { 
		if(pickedUp) { return; }
		if(collider.gameObject.tag == "Player") {
			float sanityIncrease = 1;
			if(DOOF) {
				sanityIncrease = -1;
				MusicManager.musicManager.PlayYucky();
			}
			else{
				MusicManager.musicManager.PlayYummy();
			}
			PlayerAvatar.player.ModifySanity(sanityIncrease);
			pickedUp = true;
			spriteRenderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Save and Reset let a room keep or undo pickups: after Reset, only items eaten before the
	/// last Save stay hidden.
	/// </summary>
	public void Save() {
		wasPickedUp = pickedUp;
	}
	
	public void Reset() {
		pickedUp = wasPickedUp;
		spriteRenderer.enabled = !pickedUp;
	}
}
