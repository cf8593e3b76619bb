using UnityEngine;

/// <summary>
/// Plays the button click and the background music, each only when its setting in
/// MyAudioSettings is 1.
/// </summary>
public class PlaySound : MonoBehaviour {
	public static PlaySound Click;

	public AudioSource clickSound;
	public AudioSource backgroundMusic;

	void Awake()
	{
		Click = this;
	}

	void Start()
	{
		BgMusicCheck();
	}

	public void PlayButtonSound()
	{
		if (MyAudioSettings.soundEffects == 1)
			clickSound.Play();
	}

	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
	{
		if (MyAudioSettings.soundEffects == 1)
			AudioSource.PlayClipAtPoint(clip, position, volume);
	}

	public static void BgMusicCheck()
	{
		if (MyAudioSettings.background == 1)
		{
			if (!Click.backgroundMusic.isPlaying)
				Click.backgroundMusic.Play();
		}
		else
		{
			Click.backgroundMusic.Pause();
		}
	}

	public static void PauseBgMusic()
	{
		Click.backgroundMusic.Pause();
	}
}
