/*
 * Flashes a background sprite through eight colours, one step every rotateTime seconds, then
 * destroys its own object after a random number of steps.
 */
using UnityEngine;

public class Flashbackground : MonoBehaviour
{
	Color[] colorArray;
	int currentColor;
	public SpriteRenderer background;
	private float timeCounter; 
	public float rotateTime = 0.5f;
	private System.Random rand;
	private int countdown = 15;
    // Start is called before the first frame update
    void Start()
    {
		rand = new System.Random();
		// countdown ends up between 15 and 44, so the object lasts 16 to 45 steps, which is 8 to
		// 22.5 seconds at the default rotateTime.
		countdown += rand.Next(30);
		colorArray = new Color[] 
		{ 
			Color.black, 
			Color.red, 
			Color.magenta,
			Color.yellow,
			Color.green,
			Color.cyan,
			Color.blue,
			Color.gray
		};
    }

    // Update is called once per frame
    void Update()
    {
		timeCounter += Time.deltaTime;
		if(timeCounter < rotateTime) { 
			return; 
		}

		timeCounter = 0;
		currentColor = (currentColor + 1)%colorArray.Length;
		background.color = colorArray[currentColor];
		countdown--;
		if(countdown<0){
								Destroy(gameObject);
		}

    }
}
