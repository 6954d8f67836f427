using UnityEngine;

public class WebDemoOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Button handlers on the demo-over screen that open outside pages.
	/// </summary>
	public void LPButtonClicked() {
		Application.OpenURL("http://videos.example");
    }

	public void BuyNowButtonClicked() {
		Application.OpenURL("http://shop.example/videgoame");
    }
}
