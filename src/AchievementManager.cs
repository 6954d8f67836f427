/*
 * Holds lifetime achievement records in one persistent singleton and moves them to and from a JSON
 * file under Application.persistentDataPath. The first manager to wake keeps itself across scene
 * loads, and later copies destroy themselves; other scripts reach it through the static field.
 * Display components read the data in their Start, while the ending screen feeds results in
 * through UpdateTime and IncreaseWinCount and then calls SaveData. Nothing is written to disk
 * until SaveData is called.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;

#pragma warning disable 09002


// Serializable script for storing achievements data
[Serializable]
public class AchievementData
{
    public int totalDeaths;
    public int totalWins;
    /// <summary>
    /// Every best time starts at this value so that any real run time beats it; AchievementsTime
    /// shows values at or above it as dashes.
    /// </summary>
    public double timePlayGood = 359999.999;
    public double timePlayBad = 359999.999;
    public double timeJourneyGood = 359999.999;
    public double timeJourneyBad = 359999.999;
    public double timeLifeGood = 359999.999;
    public double timeLifeBad = 359999.999;
    /// <summary>
    /// The placeholder has the same shape as the yyyy/MM/dd dates that UpdateTime writes.
    /// </summary>
    public string datePlayGood = "----/--/--";
    public string datePlayBad = "----/--/--";
    public string dateJourneyGood = "----/--/--";
    public string dateJourneyBad = "----/--/--";
    public string dateLifeGood = "----/--/--";
    public string dateLifeBad = "----/--/--";

    //Array for secret left,right,up,down combo.
    public bool[] sekretKeys = new bool[32];

}


// All achievements are stored in one variable, but should be sorted and presented in a few ways.

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake; readers in other scripts depend on that Awake having
    /// already run.
    /// </summary>
    public static AchievementManager achievementManager;
    public AchievementData theAchievements;

    void Awake()
    {
        if (achievementManager == null)
        {
			DontDestroyOnLoad(gameObject);
            achievementManager = this; 
        }
        else if (achievementManager != this)
        { 
            Destroy(gameObject);
        }

        LoadData();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void IncreaseDeathCount() {
        theAchievements.totalDeaths += 1;
    }

    public void IncreaseWinCount() {
        theAchievements.totalWins += 1;
    }

    // Save and Load functions, pasted from Unity FAQ
    void LoadData ()
	{
		if (Application.isWebPlayer) {
			/* Do not try to read from file system when it's the web player, it'll fail */
			return;
		}//if

		print ("Trying to load data");
		// A missing file leaves the field defaults in place.
		if (File.Exists (Application.persistentDataPath + "/achievements.vg")) {
			print ("Actually loading data.");
			string saveGameData = File.ReadAllText (Application.persistentDataPath + "/achievements.vg");
			// If JsonUtility rejects the file with ArgumentException, or parsing yields null, the
			// current data is kept rather than cleared.
			try {
				AchievementData loadedData = JsonUtility.FromJson<AchievementData>(saveGameData);
				if (loadedData != null) {
					theAchievements = loadedData;
				}
			}
			catch (ArgumentException) {
				print ("Could not read achievement data.");
			}
		}//if Exists
	}//LoadData
    
    public void SaveData() {
        if (Application.isWebPlayer) {
			return;
		}//if
    
		// Overwrites the whole file with the current data on each call.
		File.WriteAllText(Application.persistentDataPath + "/achievements.vg", JsonUtility.ToJson(theAchievements));

        
    }

    /// <summary>
    /// Keeps the lowest time for each mode and outcome: mode 0 is Journey, 1 is Play and 2 is Life;
    /// any other mode changes nothing. Example: a mode 1 win in 812.4 seconds against a stored 900
    /// replaces timePlayGood and stamps today's date, while 950 would be ignored.
    /// </summary>
    public void UpdateTime(double time, int mode, bool victory) {
        string datetimeString = System.DateTime.Now.ToString("yyyy/MM/dd");
        // Sigh, this would be a lot neater if I had my Achievement Data as a multidimensional variable.
        if(mode == 0) {
            if(victory) {
                if(time < theAchievements.timeJourneyGood) {
                    theAchievements.timeJourneyGood = time;
                    theAchievements.dateJourneyGood = datetimeString;
                }
            }
            else{
                if(time < theAchievements.timeJourneyBad) {
                    theAchievements.timeJourneyBad = time;
                    theAchievements.dateJourneyBad = datetimeString;
                }
            }
        }
        else if(mode == 1) {
            if(victory) {
                if(time < theAchievements.timePlayGood) {
                    theAchievements.timePlayGood = time;
                    theAchievements.datePlayGood = datetimeString;
                }
            }
            else{
                if(time < theAchievements.timePlayBad) {
                    theAchievements.timePlayBad = time;
                    theAchievements.datePlayBad = datetimeString;
                }
            }
        }
        else if(mode == 2) {
            if(victory) {
                if(time < theAchievements.timeLifeGood) {
                    theAchievements.timeLifeGood = time;
                    theAchievements.dateLifeGood = datetimeString;
                }
            }
            else{
                if(time < theAchievements.timeLifeBad) {
                    theAchievements.timeLifeBad = time;
                    theAchievements.dateLifeBad = datetimeString;
                }
            }
        }

    }

}
