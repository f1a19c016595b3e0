using UnityEngine;

/// <summary>
/// In mode 4 nothing changes yet.
/// </summary>
public class Needle : MonoBehaviour
{
	public tk2dSprite Sprite;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){

		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnCollisionEnter(Collision collision) {

	}

}
