/*
 * Shows the player's love as one of the first 17 sprites in the 20characters sheet, picked at
 * random in Awake and picked again in Start until it differs from the player's own which value.
 */
using UnityEngine;

public class PlayersLove : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	private Sprite[] sprites;

	public int which;
	
	void Awake() {
		tag = "PlayersLove";
		spriteRenderer = GetComponent<SpriteRenderer>();
		sprites = Resources.LoadAll<Sprite>("20characters");
		System.Random r = new System.Random();
		which = r.Next(17);
		spriteRenderer.sprite = sprites[which];
	}

	// Use this for initialization
	void Start () {
		System.Random r = new System.Random();
		while (which == PlayerAvatar.player.which) {
			which = r.Next(17);
		}
		spriteRenderer.sprite = sprites[which];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
