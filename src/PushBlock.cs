/*
 * Keeps a block's collider in step with its SwitchTarget's on flag and holds a checkpoint of
 * position and switch state. Save records the current state as the checkpoint, and Reset, which
 * Room.Reload calls, puts it back.
 */
using UnityEngine;

public class PushBlock : MonoBehaviour
{
	BoxCollider2D boxCollider;
	SwitchTarget switched;
	Vector3 startPosition;
	bool startSwitch;

	void Awake() {
		tag = "PushBlock";
		boxCollider = GetComponent<BoxCollider2D>();
		switched = GetComponent<SwitchTarget>();
		startPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		startSwitch = switched.on;
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so a change to the switch flag takes effect on the next Update.
		boxCollider.enabled = switched.on;
	}

	void OnCollisionEnter2D(Collision2D collision) {
	}

	public void Reset() {
		transform.position = new Vector3(startPosition.x, startPosition.y, startPosition.z);
		switched.on = startSwitch;
	}

	public void Save() {
		startPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		startSwitch = switched.on;
	}


}
