/*
 * Fills a UI Text with a header and the six record dates from the achievement store, once at scene
 * start.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AchievementDates : MonoBehaviour
{
    private Text theText;
    private void Awake() {
        theText = this.GetComponent<Text>();
    }
    void Start()
    {
        // Rows run Play, Journey, Life, each good then bad, with a blank line between pairs, in
        // the same order AchievementsTime prints. Dates that were never set show their dashed
        // placeholder.
        theText.text = "DATE" + "\n" + "----------" + "\n" + AchievementManager.achievementManager.theAchievements.datePlayGood + "\n" + AchievementManager.achievementManager.theAchievements.datePlayBad + "\n\n" + AchievementManager.achievementManager.theAchievements.dateJourneyGood + "\n" + AchievementManager.achievementManager.theAchievements.dateJourneyBad + "\n\n" + AchievementManager.achievementManager.theAchievements.dateLifeGood + "\n" + AchievementManager.achievementManager.theAchievements.dateLifeBad;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
