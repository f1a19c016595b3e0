/*
 * Plays a game-over effect once flg is set: the object snaps to Pos and its x and z scale grow
 * from 0.5 to 1 by 0.005 per physics step, about 100 steps, with shooting disabled; then one
 * ad_flg-guarded step shows the result and ad banner and deactivates it.
 */
using UnityEngine;

public class Game_Over : MonoBehaviour
{
	public Bullet bullet;
	public Result result;
	public bool flg;
	public bool Over;
	public bool sound;
	public Rigidbody Pos;
	private float scale;
	private bool ad_flg;
	public SoundManager sound_manager;

	void Start ()
	{
		flg=false;
		scale = 0.5f;
		sound = false;
	}

	void FixedUpdate ()
	{
		if( scale < 1f && flg)
		{
			transform.position = Pos.position;
			scale += 0.005f;
			bullet.Shootable = false;
		}
		transform.localScale = new Vector3(1f * scale ,1f,1f * scale);

		if (scale >= 1) {
			flg=false;
						
						if (ad_flg == false) {
								ad_flg = true;
								scale = 1f;
								transform.position += new Vector3 (500f, 500f, 500f);
								Over = true;
								AdManager.instance.ShowAdBanner (true);
								AdManager.instance.SetDirectTap (true, 50, 2, "'horizontal'", "'bottom-right'");
								result.StartResult ();
								this.gameObject.SetActive (false);
						} 
				}
	}
}
