using UnityEngine;

/// <summary>
/// The scene's one sound player. Static is set in Awake, so every Start can use it.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;
	public AudioClip click, coin, zafer;
	AudioSource kaynak;

	void Awake () {
		Static = this;
		kaynak = gameObject.AddComponent<AudioSource>();
	}

	public void PlayClickSound()
	{
		kaynak.PlayOneShot(click);
	}

	public void playCoinHit()
	{
		kaynak.PlayOneShot(coin);
	}

	public void PlayZafer()
	{
		kaynak.PlayOneShot(zafer);
	}
}
