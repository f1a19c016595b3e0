/*
 * Freezes the player's death sprite in place and stores the farthest x reached.
 */
using UnityEngine;

public class DeadAnime : MonoBehaviour
{
	Rigidbody rigidbody;
	tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		Sprite = gameObject.GetComponent<tk2dSprite>();
		// Two flags pick one of four dash sprites: white or normal, droid or player.
		if(Define.DEFINE_WHITE_MODE_FLG){
			if(Define.DEFINE_DROID_MODE_FLG){
				Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1_white");
			}else{
				Sprite.spriteId = Sprite.GetSpriteIdByName ("player_dash1_white");
			}
		}else{
			if(Define.DEFINE_DROID_MODE_FLG){
				Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1");
			}else{
				Sprite.spriteId = Sprite.GetSpriteIdByName("player_dash1");
			}
		}
		if (Define.GAME_MODE != 2) {
			// A missing record reads as -100, so any death beyond x = -100 sets it. Mode 2 skips
			// recording.
			if (PlayerPrefs.GetFloat ("LongestRecord", -100f) < gameObject.transform.position.x) {
				PlayerPrefs.SetFloat ("LongestRecord", gameObject.transform.position.x);
			}
		}
		rigidbody = gameObject.GetComponent<Rigidbody>();
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
	}
}
