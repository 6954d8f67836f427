using UnityEngine;

/// <summary>
/// The single player: moves by PlayerController's direction and speed, shows the facing sprite and
/// handles dying and restarting the current room.
/// </summary>
public class PlayerAvatar : MonoBehaviour {
	public static PlayerAvatar player;

	/// <summary>
	/// Facing: 0 down, 2 left, 4 right, 6 up; also the index into the character sprites.
	/// </summary>
	public int which;
	public bool enterDoor;
	public int startDoor;
	public int lastDoor;
	public Vector3 spawnPosition;
	public Room currentRoom;
	public int deathCount;
	public float sanity = 10;
	public Rigidbody2D body2D;

	public GameOver gameOver;
	public PlayerDies playerDies;

	PlayerController controller;
	SpriteRenderer spriteRenderer;
	Collider2D playerCollider;
	Sprite[] sprites;
	bool isDead;

	void Awake() {
		if(player == null)
		{
			player = this;
		}
		else if(player != this)
		{
			Destroy(gameObject);
		}
		tag = "Player";
		body2D = GetComponent<Rigidbody2D>();
		controller = GetComponent<PlayerController>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		playerCollider = GetComponent<Collider2D>();
		sprites = Resources.LoadAll<Sprite>("20characters");
		UpdateSprite();
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// The dead stay still until RestartRoom.
		if(isDead) {
			body2D.velocity = Vector2.zero;
			return;
		}
		body2D.velocity = controller.moving * controller.speed;
	}

	public void UpdateSprite() {
		spriteRenderer.sprite = sprites[which];
	}

	public void ModifySanity(float amount) {
		sanity += amount;
	}

	/// <summary>
	/// Acts once per death: DangerousObject calls it on every step of contact, so later calls wait
	/// for RestartRoom.
	/// </summary>
	public void HandleDeath() {
		if(isDead) { return; }
		isDead = true;
		deathCount++;
		AchievementManager.achievementManager.IncreaseDeathCount();
		AchievementManager.achievementManager.SaveData();

		// Hidden where it died, with a fading copy of its sprite and the Game Over overlay.
		spriteRenderer.enabled = false;
		playerCollider.enabled = false;
		PlayerDies dies = Instantiate(playerDies, transform.position, Quaternion.identity);
		dies.spriteRenderer.sprite = spriteRenderer.sprite;
		Instantiate(gameOver, transform.position, Quaternion.identity);
	}

	/// <summary>
	/// The room and the Inventory go back to their last save, and the player stands alive at the
	/// door it came in through.
	/// </summary>
	public void RestartRoom() {
		currentRoom.Reload();
		Inventory.inventory.Reset();
		body2D.velocity = Vector2.zero;
		transform.position = spawnPosition;
		spriteRenderer.enabled = true;
		playerCollider.enabled = true;
		isDead = false;
	}
}
