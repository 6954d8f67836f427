/*
 * Distorts the view as the player's sanity falls: at 5 or below a parallax layer appears, and at
 * 2.5 or below the camera slowly rolls, switching direction at intervals.
 */
using UnityEngine;

public class CameraCurses : MonoBehaviour
{
    private Transform cameraTransform;

    public PlayerAvatar thePlayer;

    public float curseTimeLimit = 0.01f; // In seconds
    private float curseTimer;
    public ParallaxScroller parallax;

    public float flipTimeLimit = 10;
    private float flipTimer = 5;
    private int flip = 1;
    void Start()
    {
        cameraTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {


        if(thePlayer.sanity > 5.0){
            parallax.gameObject.SetActive(false);
        }
        else{
            parallax.gameObject.SetActive(true);
        }
        // Above 2.5 sanity the roll is undone at once, but the timers keep their counts for the
        // next time sanity drops.
        if(thePlayer.sanity > 2.5) {
            transform.rotation = Quaternion.identity;
        }
        
        else{
            curseTimer += Time.deltaTime;
            flipTimer += Time.deltaTime;
            if (curseTimer < curseTimeLimit)
                return;
            curseTimer = 0;
            // If i's small enough, the camera will just...roll.

            print(transform.rotation);
            // Turns 0.1 degree per tick, and at most once per frame. Because flipTimer starts at
            // 5, the first reversal comes after about 5 seconds of rolling and later ones every
            // 10.
            transform.Rotate(0, 0, 0.1f*flip);
			
			if(flipTimer > flipTimeLimit)
			{
				flipTimer = 0;
				flip = flip*-1;
			}
        }
    }
}
