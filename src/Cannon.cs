/*
 * Swings the cannon's rotation while rot_flg is set and gates firing with a cooldown; callers
 * check it with CheckUse and restart it with SetReuseTime.
 */
using UnityEngine;

public class Cannon : MonoBehaviour
{
	float ReuseTime;
	public tk2dSprite Sprite;
	public Quaternion rot_cannon;
	public bool rot_pos;
	public bool rot_flg;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("cannon_white");
		}

		rot_cannon = rigidbody.transform.rotation;
		rot_pos = true;
		rot_flg = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (ReuseTime > 0) {
			ReuseTime -= Time.deltaTime;
		} else {
			ReuseTime = 0;
		}
		if (rot_flg) {

			if (rot_pos) {
				rot_cannon.z += 0.01f;
			}
			if (!rot_pos) {
				rot_cannon.z -= 0.01f;
			}
			// The z component sweeps between 0 and 1.4 in steps of 0.01 per frame and reverses at
			// each bound.
			if (rot_cannon.z >= 1.4f) {
				rot_pos = false;
			}
			if (rot_cannon.z <= 0f) {
				rot_pos = true;
			}
		}
		rigidbody.transform.rotation = rot_cannon;
	}

	public bool CheckUse()
	{
		bool ret = false;
		if (ReuseTime <= 0) {
			ret = true;
		}
		return ret;
	}

	public void SetReuseTime()
	{
		// This is in seconds, and Update counts it down by frame time.
		ReuseTime = 0.8f;
	}
	public float GetRot()
	{
		return rot_cannon.z;
	}
}
