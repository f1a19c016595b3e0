using UnityEngine;

/// <summary>
/// In mode 4 the white magnet sprite is used.
/// </summary>
public class Magnet : MonoBehaviour
{
	public tk2dSprite Sprite;


	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("magnet_white");
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
