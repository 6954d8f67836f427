using UnityEngine;

/// <summary>
/// Shows or hides this object's sprite and collider to match the on flag.
/// </summary>
public class SwitchTarget : MonoBehaviour
{
	public bool on;
	SpriteRenderer spriteRenderer;
	BoxCollider2D boxCollider;

	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
		boxCollider = GetComponent<BoxCollider2D>();	
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Both components are optional; any that is missing is skipped.
		if (spriteRenderer) {
			spriteRenderer.enabled = on;
		}
		if (boxCollider) {
			boxCollider.enabled = on;
		}
	}
}
