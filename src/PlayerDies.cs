/*
 * Plays a short death effect: the object is tinted with a half-transparent death color, slides
 * right by 0.1 units every frame, and destroys itself once its 0.5 second timer runs out.
 */
using UnityEngine;

public class PlayerDies : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
	public Color deathColor = Color.red;
	public float timer = 0.5f;
	public Vector3 move = new Vector3 (0.1f, 0, 0);
	
	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () {
		deathColor.a = 0.5f;
		spriteRenderer.color = deathColor;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		pos += move;
		transform.position = pos;
		
		timer -= Time.deltaTime;
		if (timer <= 0) {
			Destroy(gameObject);
		}
	}
}
