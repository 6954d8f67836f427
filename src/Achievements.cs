using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Achievements : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Go back to the title screen on cancel, run or select
		if(Input.GetButton("Cancel")|| Input.GetButton( "Run" )||Input.GetButton("Select"))
		{
			// GetButton is true on every frame a button is held, so a held button leaves at once.
			SceneManager.LoadScene("TitleScreen");
		}
	}
}
