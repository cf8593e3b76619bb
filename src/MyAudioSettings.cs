/*
 * Holds the sound-effect and music flags as statics (1 on, 0 off) and loads them from PlayerPrefs
 * in Awake; each toggle method stores the flipped value, saves it and returns it, so callers
 * assign the result back.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour {
	public static int background = 1;
	public static int soundEffects = 1;
	
	void Awake() {
		AudioListener.volume = 0f;
		
		if (PlayerPrefs.HasKey("SFX")) {
			soundEffects = PlayerPrefs.GetInt("SFX");
		}
		if (PlayerPrefs.HasKey("BackgroundSound")) {
			background = PlayerPrefs.GetInt("BackgroundSound");
		}	
		AudioListener.volume = 1f;
	}
	
	public static int ToggleSaveSoundEffectsSettings()
	{
		PlayerPrefs.SetInt("SFX", 1-soundEffects);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("SFX");
	}
	
	public static int ToggleSaveBackgroundSoundSettings()
	{
		PlayerPrefs.SetInt("BackgroundSound", 1-background);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("BackgroundSound");
	}
}
