using UnityEngine;

/// <summary>
/// Tracks lives and spawns one marker per life lost, setting game_over.flg when none remain.
/// </summary>
public class BatuSpwn : MonoBehaviour
{
	public Result result;
	public Game_Over game_over;
	private Rigidbody rigidbody;
	public int life;
	public int shown;
	public Rigidbody Batu;
	public SoundManager sound_manager;
	public AudioSource stop;


	void Start ()
	{
		rigidbody = gameObject.GetComponent<Rigidbody>();
		life = 3;
		shown = 3;
	}
	
	void FixedUpdate ()
	{
		// shown trails life by one per step, so several lives lost at once yield one marker each
		// over several steps, until none is left, also when life fell below 0.
		if (shown != life && shown > 0 && game_over.flg==false) 
		{
						shown--;
						Instantiate (Batu, transform.position, Batu.gameObject.rigidbody.rotation);

						// Each new marker spawns 12 units further left than the last.
						rigidbody.transform.position -= new Vector3 (12f, 0f, 0f);

						if(life == 2 || life == 1)
						{
							sound_manager.PlayOneShot(SoundManager.SIREN);
						}
						if(life == 0)
						{
							sound_manager.PlayOneShot(SoundManager.SE_SIREN3);
						}
		} 
		// Stops the audio source each step once the last marker is out.
		if (shown == 0) {
				game_over.flg = true;
			stop.Stop();
			}
	}
	public void OneDown(int i)
	{
		life = i;
	}
}
