/*
 * Drives a semi-transparent enemy jet that moves and resolves collisions like the other jet type,
 * with half the bob height, while its alpha fades out, holds invisible, and fades back in. Start
 * sets alpha to 0.25; each physics step the fade logic adjusts color and writes it back to the
 * material before moving the jet.
 */
using UnityEngine;

public class Jet_stels : MonoBehaviour
{
	private Vector3 m_centerPosition;
	private float m_degrees = 0.0f;
	private float m_speed = -10f; //進む速さ
	private float m_amplitude = 1f; //高さ
	private float m_period = 7.5f; //次のピークまでの時間

	public Color color;
	public float alpha;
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
	public int test;
	public float mult;
	private float wave;
	private Vector3 pos_now;
	public Vector3 pos_new;
	private float Scale;
	public SoundManager sound_manager;
	public bool right;
	public bool dontMove;
	
	void Start(){
		color = renderer.material.color;
		color.a = 0.25f;
		renderer.material.color = color;
		m_centerPosition = transform.position;
		mult = 1f;
		dead = false;
		Scale = 1f;
		
		rigidbody.transform.localEulerAngles = clone.transform.localEulerAngles;
		pos_new = new Vector3(0f,0f,0f);
		wave = 90*Mathf.Deg2Rad*3;
		dontMove = false;
	}
	
	void FixedUpdate () {
		if (this.game_over.Over || dontMove) {rigidbody.velocity = new Vector3(0f, 0f, 0f);} 
		else 
		{
			if (dead)
			{
				if(!game_over.Over){Scale-=0.01f;}

				rot += 0.75f;
				if(!right){
					transform.eulerAngles = new Vector3(90 - rot, 90f, 270f);
					gameObject.transform.localScale = new Vector3(1.77f * Scale, 1 , 0.375f * Scale);
				}else{
					transform.eulerAngles = new Vector3(90 + rot, 90f, 270f);
					gameObject.transform.localScale = new Vector3(-1.77f * Scale, 1 , 0.375f * Scale);
				}
			}
			else
			{
				// Once faded out, alpha is held at 0 and test counts the steps spent there; the
				// -0.0075 step that follows still applies, so the material stays invisible.
				if (color.a <= 0)
					{
					color.a = 0;
					test += 1;
					}
				
				// After 60 invisible steps alpha restarts just above 0 and mult turns negative to
				// fade in; from 0.25 the fade out takes about 34 steps and the fade in to 1 about
				// 133.
				if (test >= 60)
				{
					color.a = 0.001f;
					test = 0;
					mult *= -1;
				}
				
				// At full alpha mult turns positive again, so the next steps fade out.
				if (color.a >= 1)
				{
					mult *= -1;
				}
				
				// mult only switches sign between 1 and -1, so one of these two branches runs each
				// step.
				if (mult>0)
				{
					color.a += -0.0075f;
				}
				if (mult<0)
				{
					color.a += +0.0075f;
				}
				
				renderer.material.color = color;
				// 目標位置を更新
				float time = Time.deltaTime;
				
				if(!right){
					m_centerPosition.x += time * m_speed;
				}else{
					m_centerPosition.x -= time * m_speed;
				}
				
				// 角度を更新
				float degreesPerSec = 360.0f / m_period;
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
				
				// Score per hit follows combo as in the other jet: 200 on the first, 250 after,
				// with combo raised afterwards.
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
					Instantiate(great, transform.position + new Vector3(0,0,-0.5f), transform.rotation);
					numbers.score += 250;
				}
				if(numbers.combo >=3)
				{
					Instantiate(excellent, transform.position + new Vector3(0,0,-0.5f), transform.rotation);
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
				Instantiate(miss, transform.position + new Vector3(17f,0,-0.5f), transform.rotation);
			}
		}
		else
		{
			// After death only the KillBox-tagged trigger matters, removing the jet.
			if(collider.gameObject.tag == "KillBox")
			{
				Destroy(this.gameObject);
			}
		}
	}
}
