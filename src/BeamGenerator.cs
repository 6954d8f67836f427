using UnityEngine;

public class BeamGenerator : MonoBehaviour {
    public Laser laserbeam;

    public float timerCounter;
    public float timerSpeed = 60f;
    public float delay;

    public int xSpeed;
    public int ySpeed;

    public bool oneShot;
    private bool didShoot;

    private SwitchTarget switchHelper;


    void Awake() {
        tag = "BeamGenerator";
        switchHelper = GetComponent<SwitchTarget>();  // make sure that there is a switchtarget component
        // Inspector values are in frames at 60 per second, so 120 becomes 2 seconds.
        timerSpeed = timerSpeed / 60f;
        delay = delay / 60f;
    }
	// Use this for initialization
	void Start () {
		// Starting at timerSpeed minus delay makes the first shot come after delay: with 2 s and
		// 0.5 s it fires at 0.5 s, then every 2 s.
		timerCounter = timerSpeed-delay;
	}
	
	// Update is called once per frame
	void Update () {

        // switchtarget
        if (!switchHelper.on) {
            // Switching off re-arms a one-shot generator, so it fires again once switched back on.
            didShoot = false;
            return ;
        }

        //if just have to shoot once
        if (didShoot) { return; }

        if (laserbeam) {
            timerCounter += Time.deltaTime;

            if (timerCounter > timerSpeed) {
                // WREAAALONG
                timerCounter = 0;
                Vector3 newPos = transform.position; // spawn position
                newPos.z = -1;
                Laser newLaser = Instantiate(laserbeam, newPos, Quaternion.identity);  // instantiate bullet
                newLaser.gameObject.transform.parent = transform.parent;  // for tele room
                newLaser.xSpeed = xSpeed;    // set speed
                newLaser.ySpeed = ySpeed;
                // Z is set again after parenting so the laser draws at -1.
                newLaser.transform.position = new Vector3(newLaser.transform.position.x, newLaser.transform.position.y, -1);


                MusicManager.musicManager.PlayLaserPew();

                if (oneShot) { didShoot = true; }
            }

        }

	}
}
