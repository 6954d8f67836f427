/*
 * Fills a UI Text with the six best times from the achievement store at scene start, in the same
 * row order as AchievementDates. Each value goes through FormatSecondsToTime.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


// Looks at achievement manager and sets times accordingly .
public class AchievementsTime : MonoBehaviour
{

	private Text theText;
	

	private void Awake() {
		theText = this.GetComponent<Text>();
	}

	void Start()
	{
    	theText.text = "TIME" + "\n" + "------------" + "\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timePlayGood) + "\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timePlayBad) + "\n\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timeJourneyGood) + "\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timeJourneyBad) + "\n\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timeLifeGood) + "\n" + FormatSecondsToTime(AchievementManager.achievementManager.theAchievements.timeLifeBad);
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// Unset records show as dashes. Hours include whole days, so 90000 seconds gives 25:00:00.000
	/// rather than wrapping, and 3725.5 seconds gives 01:02:05.500.
	/// </summary>
	private string FormatSecondsToTime(double seconds) {
		if(seconds >= 359999.999)
		{
			return  "--:--:--.---";
		}
		TimeSpan ts = TimeSpan.FromSeconds(seconds);
		int hours = ts.Days *24 + ts.Hours;
		return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", hours, ts.Minutes, ts.Seconds,ts.Milliseconds);
	}

	
}
