using UnityEngine;

/// <summary>
/// Bat that flies straight at the player; a boss DumbBat spawns them, and some are placed in rooms.
/// </summary>
public class HomeBat : MonoBehaviour {
	SpriteRenderer spriteRenderer;
	CircleCollider2D circleCollider;

	public int speed = 1; // 60 == 1 unit
	public int maxHP = 1;
	public int HP = 1;
	/// <summary>
	/// Set on bats a boss spawned: they are destroyed when they die instead of waiting for a reset.
	/// </summary>
	public bool isSpawn;

	public Vector3 realStartPosition;

	private bool isDead;

	void Awake() {
		tag = "Enemy";
		realStartPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		spriteRenderer = GetComponent<SpriteRenderer>();
		circleCollider = GetComponent<CircleCollider2D>();
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if(isDead)
		{
			return;
		}

		if(HP <= 0) {
			Die();
			return;
		}

		// Same units as DumbBat: at speed 1 and 60 fps one frame moves 1/64 unit on each axis.
		float finalSpeed = speed * 60 * Time.deltaTime;
		Vector3 target = PlayerAvatar.player.transform.position;
		Vector3 v = new Vector3();

		if(target.x < transform.position.x)
		{
			v.x = -1.0f/64.0f * finalSpeed;
		}
		else if(target.x > transform.position.x)
		{
			v.x = 1.0f/64.0f * finalSpeed;
		}

		if(target.y < transform.position.y)
		{
			v.y = -1.0f/64.0f * finalSpeed;
		}
		else if(target.y > transform.position.y)
		{
			v.y = 1.0f/64.0f * finalSpeed;
		}

		transform.position = new Vector3(transform.position.x + v.x, transform.position.y + v.y, transform.position.z);
	}

	public void Die()
	{
		if(isSpawn) {
			Destroy(gameObject);
			return;
		}
		isDead = true;
		spriteRenderer.enabled = false;
		circleCollider.enabled = false;
		transform.localPosition = realStartPosition;
	}

	public void Save() {

	}

	public void Reset() {
		isDead = false;
		spriteRenderer.enabled = true;
		circleCollider.enabled = true;
		HP = maxHP;
		transform.localPosition = realStartPosition;
	}
}
