using UnityEngine;

/// <summary>
/// Background layer under the camera that CameraCurses shows at low sanity; while shown it drifts
/// against the player's movement.
/// </summary>
public class ParallaxScroller : MonoBehaviour
{
	public float scrollFactor = 0.5f;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		Vector3 drift = PlayerAvatar.player.body2D.velocity * (scrollFactor * Time.deltaTime);
		transform.localPosition = transform.localPosition - drift;
	}
}
