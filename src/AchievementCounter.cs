/*
 * Shows one lifetime counter from the persistent achievement store in a UI Text, read once when
 * the scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AchievementCounter : MonoBehaviour
{
    private Text theText;
    public string type;
    private void Awake() {
        theText = this.GetComponent<Text>();    
    }

    void Start()
    {
        // Only "death" and "win" are handled; any other type leaves the Text as it was authored.
        if(type == "death")
        theText.text = AchievementManager.achievementManager.theAchievements.totalDeaths.ToString();
        else if(type == "win")
        theText.text = AchievementManager.achievementManager.theAchievements.totalWins.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
