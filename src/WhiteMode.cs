/*
 * In game mode 4, swaps this object's sprite for a white version chosen by the GameObject's name;
 * other names and other modes keep their sprite.
 */
using UnityEngine;

public class WhiteMode : MonoBehaviour {

	public tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		
		if (Define.GAME_MODE == 4) {
		
			switch (this.gameObject.name)
			{
            // Block, Gear and Frame share the same white base sprite, while BlockCut uses a cannon
            // sprite.
            case "Block":
 	        sprite.spriteId = sprite.GetSpriteIdByName("chalk_base_white");
			break;
	        case "BlockCut" :
			sprite.spriteId = sprite.GetSpriteIdByName("cannon_white");
			break;
			case "Gear" :
			sprite.spriteId = sprite.GetSpriteIdByName("chalk_base_white");
			break;
			case "Frame" :
			sprite.spriteId = sprite.GetSpriteIdByName("chalk_base_white");
			break;
			case "Slope" :
			sprite.spriteId = sprite.GetSpriteIdByName("slope_white");
			break;
			case "Slope2" :
			sprite.spriteId = sprite.GetSpriteIdByName("slope2_white");
			break;
			case "Slope3" :
			sprite.spriteId = sprite.GetSpriteIdByName("slope3_white");
			break;
			default : break;
			}
        }

	}

}
