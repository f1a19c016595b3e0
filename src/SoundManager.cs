using UnityEngine;

/// <summary>
/// Plays clip number n of clips through the AudioSource on this object.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public const int SE_CANNON_RIDE = 0;
	public const int SE_CANNON_SHOT = 1;
	public const int SIREN = 2;
	public const int SE_SIREN3 = 3;
	public const int SE_TANK_SHOT = 4;
	public const int SE_TANK_HIT = 5;
	public const int VOICE = 6;
	public const int BGM_TANK = 7;

	public AudioClip[] clips;

	public void PlayOneShot( int num )
	{
		GetComponent<AudioSource>().PlayOneShot( clips[num] );
	}

	public void PlayRoop( int num )
	{
		AudioSource source = GetComponent<AudioSource>();
		source.clip = clips[num];
		source.loop = true;
		source.Play();
	}
}
