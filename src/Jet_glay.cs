/*
 * Drives one enemy jet that flies along x while bobbing on a sine wave and alternates between two
 * materials. Collisions become a score award through the combo and score in Numbers, a lost life
 * in BatuSpwn, or a halt on a Stop trigger; while game_over.Over or dontMove holds, velocity is
 * zeroed every step and nothing else runs.
 */
using UnityEngine;

public class Jet_glay : MonoBehaviour
{
	private Vector3 m_centerPosition;
	private float m_degrees = 0.0f;
	private float m_speed = -10f; //進む速さ
	private float m_amplitude = 2f; //高さ
	private float m_period = 7.5f; //次のピークまでの時間

	public Game_Over game_over;
	public Numbers numbers;
	public BatuSpwn batuspwn;
	public float rot;
	public Rigidbody clone;
	public Rigidbody hit;
	public Rigidbody miss;
	public Rigidbody nice;
	public Rigidbody great;
	public Rigidbody excellent;
	public bool dead;
	public float test;
	private float wave;
	private Vector3 pos_now;
	public Vector3 pos_new;
	private float Scale;
	public SoundManager sound_manager;
	public bool right;
	int count;
	public Material jet_glay1;
	public Material jet_glay2;
	public bool dontMove;
	
	void Start(){
		m_centerPosition = transform.position;
		dead = false;
		Scale = 1f;

		rigidbody.transform.localEulerAngles = clone.transform.localEulerAngles;
		pos_new = new Vector3(0f,0f,0f);
		wave = 90*Mathf.Deg2Rad*3;
		dontMove = false;
	}

	void FixedUpdate(){
		if (game_over.Over || dontMove) {rigidbody.velocity = new Vector3(0f, 0f, 0f);} 
		else 
		{
			count++;
			
			// count cycles 0 to 9, so the jet wears each material for 5 physics steps.
			if (count >= 5) 
			{
				renderer.material = jet_glay2;
			}
			if (count >= 10)
			{
				renderer.material = jet_glay1;
				count = 0;
			}

			if (dead)
			{
				if(!game_over.Over){Scale-=0.01f;}

				// Spins 0.75 degrees and shrinks by 1 percent of full size per step; the sign of
				// the x scale keeps the mirroring set by GoRight.
				rot += 0.75f;
				if(!right){
					transform.eulerAngles = new Vector3(90 - rot, 90f, 270f);
					gameObject.transform.localScale = new Vector3(1.71f * Scale, 1 , 0.45f * Scale);
				}else{
					transform.eulerAngles = new Vector3(90 + rot, 90f, 270f);
					gameObject.transform.localScale = new Vector3(-1.71f * Scale, 1 , 0.45f * Scale);
				}
			}
			else
			{
				// 目標位置を更新
				float time = Time.deltaTime;
				
				if(!right){
					// Time.deltaTime reads as the fixed step here; with a 0.02 s step the center
					// moves 0.2 units per step, to the left with m_speed -10, to the right once
					// right is set.
					m_centerPosition.x += time * m_speed;
				}else{
					m_centerPosition.x -= time * m_speed;
				}
				// 角度を更新
				float degreesPerSec = 360.0f / m_period;
				// 360 / 7.5 is 48 degrees per second; wrapping keeps the angle in 0 to 360.
				m_degrees = Mathf.Repeat(m_degrees + time * degreesPerSec, 360.0f);
				
				// 移動先の位置を計算
				float angle = m_degrees * Mathf.Deg2Rad;
				Vector3 offset = new Vector3(0.0f, m_amplitude * Mathf.Sin(angle), 0.0f);
				transform.position = m_centerPosition + offset;
			}
		}
	}
	public void GoRight()
	{
		right = true;
		transform.localScale = new Vector3(transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
	}
	void OnTriggerEnter(Collider collider) 
	{
		if (!dead) 
		{
			if(collider.gameObject.tag == "Bullet")
			{
				if(!right)
				{rigidbody.velocity = new Vector3(-10f,0f,0f);}
				else{rigidbody.velocity = new Vector3(10f,0f,0f);}
				
				rigidbody.useGravity =true;
				dead = true;
				sound_manager.PlayOneShot(SoundManager.SE_TANK_HIT);
				
				// The first hit in a combo scores 200 and later ones 250, each spawning a
				// different popup; combo is then raised for the next kill.
				if(numbers.combo==0)
				{
					Instantiate(hit, transform.position + new Vector3(0,0,-0.5f) , transform.rotation);
					numbers.score += 200;
				}
				if(numbers.combo==1)
				{
					Instantiate(nice, transform.position + new Vector3(0,0,-0.5f), transform.rotation);
					numbers.score += 250;
				}
				if(numbers.combo==2)
				{
					Instantiate(great, transform.position + new Vector3(0,0,-0.5f) , transform.rotation);
					numbers.score += 250;
				}
				if(numbers.combo>=3)
				{
					Instantiate(excellent, transform.position + new Vector3(0,0,-0.5f) , transform.rotation);
					numbers.score += 250;
				}
				numbers.combo+=1;
				Destroy(this.gameObject);
			}
			else if(collider.gameObject.tag == "Stop")
			{
				dontMove = true;
			}
			else
			{
				batuspwn.life-=1;
				Destroy(this.gameObject);
				Instantiate(miss, transform.position + new Vector3(19f,0,-0.5f) , transform.rotation);
			}
		}
		else
		{
			if(collider.gameObject.tag == "KillBox")
			{
				Destroy(this.gameObject);
			}
		}
	}
}
