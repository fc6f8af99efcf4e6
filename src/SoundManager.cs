using UnityEngine;

/// <summary>
/// Plays the button clicks and the trash-bin sound through this object's AudioSource.
/// </summary>
public class SoundManager : Singleton<SoundManager> {

	public AudioClip buttonSound;
	public AudioClip button1Sound;
	public AudioClip trashSound;

	public void PlayButtonSound ()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
	}

	public void PlayButton1Sound ()
	{
		GetComponent<AudioSource> ().PlayOneShot (button1Sound);
	}

	public void PlayTrashSound ()
	{
		GetComponent<AudioSource> ().PlayOneShot (trashSound);
	}
}
