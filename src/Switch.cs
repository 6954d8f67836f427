/*
 * A floor switch that the player steps on to toggle another object's SwitchTarget. Its own
 * SwitchTarget decides whether it is visible and can be pressed. A press shows the down sprite,
 * flips the target and starts a timer; when the timer runs out it flips the target back and raises
 * the switch. Save and Reset checkpoint the pressed state, the target's state and its own state.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
	public Sprite up, down;
	public bool switched;
	public GameObject target;
	SpriteRenderer spriteRenderer;
	SwitchTarget switchHelper;
	SwitchTarget switchTarget;
	public int resetTime;
	public int resetCounter;
	float realResetTime, realResetCounter;
	bool startSwitched, startSwitchTarget, startSwitch;

	void Awake() {
		tag = "Switch";
		spriteRenderer = GetComponent<SpriteRenderer>();
		switchHelper = GetComponent<SwitchTarget>();
		switchTarget = target.GetComponent<SwitchTarget>();
		startSwitchTarget = switchTarget.on;
		startSwitch = switchHelper.on;
		// resetTime counts frames at 60 per second, so 120 gives a 2 second timer; 0 leaves the
		// counter at 0, and the switch then stays down.
		realResetTime = resetTime / 60f;
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		spriteRenderer.enabled = switchHelper.on;
		if (spriteRenderer.enabled) {
			// The timer only runs down while the switch is enabled.
			if (realResetCounter > 0) {
				realResetCounter -= Time.deltaTime;
				if (realResetCounter <= 0) {
					realResetCounter = 0;
					switched = false;
					spriteRenderer.sprite = up;
					switchTarget.on = !switchTarget.on;
                }
            }    
        }
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (switchHelper.on == false) { 
			return;
        }
		// switched blocks a second press until the timer or Reset raises the switch.
		if (switched == false && collider.gameObject.tag == "Player")
		{
			MusicManager.musicManager.PlaySwitchDown();
			switched = true;
			spriteRenderer.sprite = down;
			ActOnTarget();
			resetCounter = resetTime;
			realResetCounter = realResetTime;
		}
	}

	void ActOnTarget()
	{
		if (switchTarget) {
			switchTarget.on = !switchTarget.on;
		}
	}

	public void Save() {
		startSwitched = switched;
		startSwitchTarget = switchTarget.on;
		startSwitch = switchHelper.on;
    }

	public void Reset() {
		resetCounter = 0;
		realResetCounter = 0;
		switched = startSwitched;
		switchTarget.on = startSwitchTarget;
		switchHelper.on = startSwitch;
		if (switched) {
			spriteRenderer.sprite = down;
        }
		else {
			spriteRenderer.sprite = up;
        }
	}
}
