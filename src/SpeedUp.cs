using UnityEngine;

/// <summary>
/// In mode 4 the white speed-up sprite is used.
/// </summary>
public class SpeedUp : MonoBehaviour
{
	public tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("speed_up_white");
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnTriggerEnter(Collider collider) {
		if(collider.gameObject.tag == "Player"){
			collider.gameObject.GetComponent<Player>().Acceleration();
		}
	}
}
