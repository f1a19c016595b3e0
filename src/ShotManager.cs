/*
 * Caches the rigidbody and mesh at Start. Other code then pushes the body with ShotMove and hides
 * or shows it with MeshRender, which also swaps it between the Default and NoHit layers.
 */
using UnityEngine;

public class ShotManager : MonoBehaviour
{
	public tk2dSprite Sprite;
	Rigidbody rigidbody;
	MeshRenderer mesh;
	public GameObject ShotObject;
	public Cannon cannon;

	// Use this for initialization
	void Start()
	{
		if(Define.GAME_MODE == 4){
			Sprite.spriteId = Sprite.GetSpriteIdByName("meteorite_white");
		}
		rigidbody = this.gameObject.GetComponent<Rigidbody>();
		mesh = this.gameObject.GetComponent<MeshRenderer>();
		MeshRender( true );

	}
	
	// Update is called once per frame
	void Update()
	{

	}

	void Shoot()
	{
	}

	public void ShotMove(Vector3 speed, ForceMode force_mode)
	{
		// The z part of the force is dropped, so pushes stay in the x-y plane.
		rigidbody.AddForce(new Vector3(speed.x, speed.y, 0),force_mode);
	}
		
	private void MakeShot()
	{
		Instantiate(ShotObject);
	}

	public void MeshRender(bool flg)
	{
		mesh.enabled = flg;
		if (flg) {
			this.gameObject.layer = LayerMask.NameToLayer( "Default" );
		} else {
			this.gameObject.layer = LayerMask.NameToLayer( "NoHit" );
		}
	}

}
