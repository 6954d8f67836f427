/*
 * Handles contact each physics step while a trigger overlaps. Touching the player either ends the
 * game, when this object is the player's love, or kills the player. Touching an enemy while not
 * being one damages that enemy. The on flag turns the whole check off.
 */
using UnityEngine;

public class DangerousObject : MonoBehaviour
{
	public bool on = true;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerStay2D(Collider2D collider)
	{
		if(!on) { return; } 
        // If player died
		if(collider.gameObject.tag == "Player")
		{
			// Check for win
			if(gameObject.tag == "PlayersLove")
			{
            	Settings.settings.lastGameDeaths = PlayerAvatar.player.deathCount;
            	Settings.settings.lastGameTime = TheGame.theGame.gameTime;
				// A victory type is written only with a full heart: game types 0, 1 and 2 map to
				// 1, 2 and 3, which EndingScreen uses to pick its end text.
				if (Inventory.inventory.HasFullHeart()) {
					switch(Settings.settings.gameType) {
						case(0):
							Settings.settings.lastGameVictoryType = 1;
							break;
						case(1):
							Settings.settings.lastGameVictoryType = 2;
							break;
						case(2):
							Settings.settings.lastGameVictoryType = 3;
							break;
					}
				}
				Application.LoadLevel("EndingScene");
				return;
			}
        	PlayerAvatar.player.HandleDeath();
			print ("Player died from " + gameObject.name);
            HomeBat homeBat = gameObject.GetComponent<HomeBat>();
            // A HomeBat that kills the player also loses a hit point.
            if(homeBat != null) {
                homeBat.HP -= 1;
                MusicManager.musicManager.PlayEnemyHit();
            }


		}
        // if we killed an enemy with a laser
        if(collider.gameObject.tag == "Enemy" && gameObject.tag != "Enemy") {
           HomeBat homeBat = collider.gameObject.GetComponent<HomeBat>();
            if(homeBat != null) {
                    homeBat.HP -= 1;
                    MusicManager.musicManager.PlayEnemyHit();
            }
            else {
                DumbBat dumbBat = collider.gameObject.GetComponent<DumbBat>();
                if(dumbBat != null )
                {
                    dumbBat.HP -= 1;
                    dumbBat.FlashDamage();
                    MusicManager.musicManager.PlayEnemyHit();
                  
                }
            }


            // laser
            if (gameObject.GetComponent<Laser>() != null) {
				Destroy(gameObject);
			}
        }
    	

	}
}
