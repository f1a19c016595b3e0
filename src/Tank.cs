using UnityEngine;

/// <summary>
/// In mode 4 the white cannon sprite is used.
/// </summary>
public class Tank : MonoBehaviour
{
	public tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("cannon_white");
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}

}
