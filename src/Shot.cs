/*
 * Pushes its rigidbody along the cannon's aim. It can hide the body by disabling the mesh and
 * moving it to the NoHit layer. Start must run first to cache the components.
 */
using UnityEngine;

public class Shot : MonoBehaviour
{
	public tk2dSprite Sprite;
	Rigidbody rigidbody;
	MeshRenderer mesh;
	SphereCollider sphere_collider;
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
		sphere_collider = this.gameObject.GetComponent<SphereCollider>();
		MeshRender( true );

	}
	
	// Update is called once per frame
	void Update()
	{


	}

	void Shoot()
	{
		float speed = 50f;
		float rot = cannon.GetRot();
		rot = -rot;
		// The angle is 0.7 - z radians. A z of 0.7 aims straight up, z 0 gives about (32, 38), and
		// z 1.4 gives about (-32, 38).
		rot += 0.7f;
		float x = Mathf.Sin( rot );
		float y = Mathf.Cos( rot );


		// VelocityChange ignores mass.
		ShotMove( new Vector3( x * speed, y * speed, 0 ), ForceMode.VelocityChange );
	}

	public void ShotMove(Vector3 speed, ForceMode force_mode)
	{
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
