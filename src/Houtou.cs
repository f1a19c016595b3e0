using UnityEngine;

/// <summary>
/// The tank's turret. Once rot_strt is set it swings between -70 and 70, one a physics step; a
/// shot sets rot_flg false and rot_time, and it holds still until rot_time has counted down.
/// </summary>
public class Houtou : MonoBehaviour
{
	private const float ROT_MAX = 70f;

	public bool rot_strt;
	public bool rot_flg;
	public int rot_time;
	public bool rot_pos;
	float rot;

	// Use this for initialization
	void Start()
	{
		rot = 0;
		rot_pos = true;
		rot_flg = true;
	}

	void FixedUpdate()
	{
		if (!rot_flg) {
			rot_time--;
			if (rot_time <= 0) {
				rot_flg = true;
			}
			return;
		}
		if (!rot_strt) {
			return;
		}
		if (rot_pos) {
			rot += 1f;
		} else {
			rot -= 1f;
		}
		if (rot >= ROT_MAX) {
			rot_pos = false;
		}
		if (rot <= -ROT_MAX) {
			rot_pos = true;
		}
		// The same turn that Bullet gives the shot.
		transform.localEulerAngles = new Vector3( 0f, rot, 0f );
	}

	/// <summary>
	/// Bullet divides this by 100, so 70 leans a shot 0.7 radians.
	/// </summary>
	public float GetRot()
	{
		return rot;
	}
}
