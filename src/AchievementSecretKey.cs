/*
 * Shows its Image only if the stored secret key at whichKey, which must be 0 to 31, is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementSecretKey : MonoBehaviour
{
    private Image image;
    public int whichKey;
    private void Awake() {
        image = this.GetComponent<Image>();
    }
    void Start()
    {
        image.enabled = AchievementManager.achievementManager.theAchievements.sekretKeys[whichKey];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
