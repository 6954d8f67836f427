/*
 * Plays the game's sound effects through one AudioSource and steps the global listener volume from
 * the keyboard. The first instance to wake becomes the static musicManager and is kept across
 * scene loads; a later one, such as the copy each scene builds, destroys itself. Awake loads each
 * clip by name from Resources/Sounds, and each Play method fires its clip as a one-shot on that
 * source.
 */
using UnityEngine;

/// <summary>
/// One sound player kept across scene loads; + and - change the volume.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public static MusicManager musicManager;
	public float volumeStep = 0.1f;

	AudioSource audioSource;
	AudioClip laserPew, enemyHit, doorUnlock, doorOpen, yucky, yummy, switchDown;

	void Awake()
	{
		if(musicManager == null)
		{
			DontDestroyOnLoad(gameObject);
			musicManager = this;
		}
		else if(musicManager != this)
		{
			// Destroy only takes effect at the end of the frame, so the rest of Awake still runs
			// on the copy being removed.
			Destroy(gameObject);
		}
		audioSource = GetComponent<AudioSource>();
		laserPew = (AudioClip)Resources.Load("Sounds/LaserPew", typeof(AudioClip));
		enemyHit = (AudioClip)Resources.Load("Sounds/EnemyHit", typeof(AudioClip));
		doorUnlock = (AudioClip)Resources.Load("Sounds/DoorUnlock", typeof(AudioClip));
		doorOpen = (AudioClip)Resources.Load("Sounds/DoorOpen", typeof(AudioClip));
		yucky = (AudioClip)Resources.Load("Sounds/Yucky", typeof(AudioClip));
		yummy = (AudioClip)Resources.Load("Sounds/Yummy", typeof(AudioClip));
		switchDown = (AudioClip)Resources.Load("Sounds/SwitchDown", typeof(AudioClip));
	}

	void Start() { }

	void Update() {
		// One step a press, kept within 0..1.
		if (Input.GetKeyDown(KeyCode.Plus) || Input.GetKeyDown(KeyCode.KeypadPlus)) {
			// AudioListener.volume is shared by every source; from 0.95, one press of + clamps to
			// 1 rather than 1.05.
			AudioListener.volume = Mathf.Clamp01(AudioListener.volume + volumeStep);
		}
		if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.KeypadMinus)) {
			AudioListener.volume = Mathf.Clamp01(AudioListener.volume - volumeStep);
		}
	}

	public void PlayLaserPew() { audioSource.PlayOneShot(laserPew); }

	public void PlayEnemyHit() { audioSource.PlayOneShot(enemyHit); }

	public void PlayDoorUnlock() { audioSource.PlayOneShot(doorUnlock); }

	public void PlayDoorOpen() { audioSource.PlayOneShot(doorOpen); }

	public void PlayYucky() { audioSource.PlayOneShot(yucky); }

	public void PlayYummy() { audioSource.PlayOneShot(yummy); }

	public void PlaySwitchDown() { audioSource.PlayOneShot(switchDown); }
}
