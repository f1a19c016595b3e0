using UnityEngine;

/// <summary>
/// In mode 4 the white chalk sprite is used.
/// </summary>
public class Chalk : MonoBehaviour
{
	public tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("chalk_white");
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
