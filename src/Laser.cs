using UnityEngine;

/// <summary>
/// Shot from a BeamGenerator; its DangerousObject kills the player and hurts bats.
/// </summary>
public class Laser : MonoBehaviour {
	public int xSpeed; // 60 == 1 unit
	public int ySpeed;
	public float lifeTime = 5f; // seconds

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Same units as DumbBat: at speed 1 and 60 fps one frame moves 1/64 unit.
		float finalSpeed = 60 * Time.deltaTime;
		transform.position = new Vector3(transform.position.x + xSpeed/64.0f * finalSpeed, transform.position.y + ySpeed/64.0f * finalSpeed, transform.position.z);

		lifeTime -= Time.deltaTime;
		if(lifeTime <= 0) {
			Destroy(gameObject);
		}
	}
}
