/*
 * A hazard that, while its SwitchTarget is on, spins at strength × 60 degrees per second and
 * pushes the player toward itself on each axis, applying the force at its own position. When it is
 * off it hides its renderer, turns off its DangerousObject and does nothing else.
 */
using UnityEngine;

public class Void : MonoBehaviour
{
	PlayerAvatar player;
	SwitchTarget switchHelper;
	DangerousObject danger;
	public float strength = 1;

	void Awake() {
		tag = "Void";
		switchHelper = GetComponent<SwitchTarget>();
		danger = GetComponent<DangerousObject>();
	}

	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find("The Player").GetComponent<PlayerAvatar>();
	}

	// Update is called once per frame
	void Update ()
	{
		GetComponent<Renderer>().enabled = switchHelper.on;
		danger.on = switchHelper.on;
		if (switchHelper.on == false) {
			return;
        }

		// At strength 1 and 60 frames per second, one frame turns 1 degree, which gives a force of
		// 1 / 64 × 2560 = 40 on each axis.
		float degreesThisFrame = (strength * 60) * Time.deltaTime;
		transform.Rotate(0, 0, degreesThisFrame);
		// Without a player the pull is skipped, but the spin still runs.
		if (player) {
			Vector3 direction = new Vector3();
			if (player.transform.position.x > transform.position.x) {
				direction.x = degreesThisFrame * -1 / 64;
			}
			else {
				direction.x = degreesThisFrame * 1 / 64;
			}
			if (player.transform.position.y > transform.position.y) {
				direction.y = degreesThisFrame * -1 / 64;
			}
			else {
				direction.y = degreesThisFrame * 1 / 64;
			}
			player.body2D.AddForceAtPosition(direction * 2560, transform.position);
		}
	}
}
