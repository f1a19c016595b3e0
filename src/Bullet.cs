/*
 * Drives a single reusable shell. Shoot fires only when the turret reports rot_flg, the game is
 * not over and Shootable is set: it plays the shot sound and smoke, clears the turret flag with a
 * rot_time of 35, places the body at the spawn point and launches it along the turret angle.
 * FixedUpdate shrinks the x and z scale from 1 after each shot, and MeshRender hides the shell and
 * moves it to the NoHit layer.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	
	public Game_Over game_over;
	
	private Rigidbody rigidbody;
	private	MeshRenderer mesh;
	
	public GameObject BulletObject;
	

	public ShotSmoke shotsmoke0;
	public Smoke shotsmoke1;
	public Smoke shotsmoke2;



	public Houtou houtou;
	public Heri_meisai heri_meisai;
	
	public Numbers numbers;
	
	public bool Shootable;
	
	public Bulletspawn bulletspwan;
	
	private float scale;
	
	private float x,y;
	public Vector3 tankdir;
	private Vector3 tankpos,reset;

    public SoundManager sound_manager;
	
	// Use this for initialization
	void Start () {
		
		rigidbody = gameObject.GetComponent<Rigidbody>();
		mesh = gameObject.GetComponent<MeshRenderer>();
		
		reset = new Vector3(0, 0, 0);
		MeshRender(true);

		numbers.combo = 0;
		Shootable = false;
	}
	
	void FixedUpdate () {
		// From 1 it takes 80 steps to reach zero and one more to stop just below it.
		if(scale >= 0f){
		scale -= 0.0125f;
		}
		if(houtou.rot_flg){
		shotsmoke1.particleSystem.Stop();
		shotsmoke2.particleSystem.Stop();
		}
		gameObject.transform.localScale = new Vector3(0.43f * scale, 1, 0.5f * scale);
		
	}
	
		void Shoot() {
		
			if(houtou.rot_flg){
				if(game_over.Over){ return;}
				if(Shootable){
		
					sound_manager.PlayOneShot(SoundManager.SE_TANK_SHOT);

					shotsmoke0.particle.Play();
					shotsmoke1.particleSystem.Stop();
					shotsmoke2.particleSystem.Stop();
					scale = 1f;
					houtou.rot_flg = false;
					houtou.rot_time = 35;
					// Clearing velocity first makes the launch independent of motion left from the
					// previous shot.
					rigidbody.velocity=reset;


					numbers.combo = 0;
		
					float Power = 85f;
					float deg = houtou.GetRot();
					// The angle is divided by 100 before Sin and Cos, and the horizontal part is
					// scaled 1.9 times; for deg 0 the launch is (0, 85, 0).
					x = Mathf.Sin(deg / 100.0f);
					y = Mathf.Cos(deg / 100.0f);
		
					tankdir = new Vector3(-x * Power * 1.9f, y * Power, 0);
					tankpos = bulletspwan.GetPos();
					rigidbody.transform.localEulerAngles=new Vector3(0f,deg,0f);
					rigidbody.transform.position=tankpos;
					rigidbody.AddForce(tankdir, ForceMode.VelocityChange);
				

					shotsmoke1.particleSystem.Play();
					shotsmoke2.particleSystem.Play();
				}
			}
		}
	
	// Bullet作成
	void MakeBullet() {
		Instantiate(BulletObject);
	}
	
	
	private  void  OnCollision( Collision collision  )
	{  // プレイヤーに当たったら自身を消す
		if(collision.gameObject.tag == "Player") {
			Destroy(collider.gameObject);
		}
	}
	// 画面からなくす関数
	public void MeshRender(bool flg){
		mesh.enabled = flg;
		//判定をなくす
		if (flg) {
	      		gameObject.layer = LayerMask.NameToLayer("Default");
		} else {
	      		gameObject.layer = LayerMask.NameToLayer("NoHit");
		}
	}
}
