/*
 * Pulls the star toward the player's magnet area. Entering a trigger tagged PlayerMagnetArea
 * starts a Bezier path from the star's position, and each physics step moves the star along it
 * while the path's end tracks the area.
 */
using UnityEngine;

public class BigStar : MonoBehaviour
{
	public GetSterEffect get_star_effect;
	public MoveStarParticle move_star_particle;
	GameObject player_magnet_area;
	bool MagnetFlg = false;
	Bezier myBezier;
	float t;
	public tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("star3_white");
		}
	}

	void FixedUpdate()
	{
		if(MagnetFlg){
			myBezier.p3 = player_magnet_area.transform.position;
			Vector3 pos = myBezier.GetPointAtTime( t );
			transform.position = pos;
			// Starting from 0, fifty steps of 0.02 reach t = 1, where the star sits on the area's
			// position.
			t += 0.02f;
			if(t >= 1){
				t = 1;
			}
		}
	}

	void OnTriggerEnter(Collider collider) {
		//接続が始まった
		if(collider.gameObject.tag == "PlayerMagnetArea"){
			if(!MagnetFlg){
				MagnetFlg = true;
				player_magnet_area = collider.gameObject;
				t = 0;
				myBezier = new Bezier(gameObject.transform.position, Vector2.zero, Vector2.zero, player_magnet_area.transform.position);
			}
		}
	}

	void OnTriggerExit(Collider collider) {
		//接続が解除された
		if(collider.gameObject.tag == "PlayerMagnetArea"){
			MagnetFlg = false;
		}
	}
}
