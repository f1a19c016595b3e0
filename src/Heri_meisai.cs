/*
 * Drives the camouflage helicopter. It drifts on a sine bob and cycles three rotor materials. Each
 * trigger leads to score, a freeze or a lost life. A bullet hit scores by the current
 * numbers.combo, raises the combo and destroys the body. Any trigger other than Bullet or Stop
 * takes one from batuspwn.life and shows a miss marker. GoRight flips its facing and drift
 * direction.
 */
using UnityEngine;
//迷彩ヘリ
public class Heri_meisai : MonoBehaviour
{
		//サインカーブ
		float m_speed = -10f;
		float m_amplitude = 5.0f;
		float m_period = 7.5f;

		Vector3 m_centerPosition;
		float m_degrees;
		//-----------------
		public Game_Over game_over;
		public Numbers numbers;
		public BatuSpwn batuspwn;

		public int r;
		public int test;
		public float x;
		public float z;
		public Rigidbody clone;
		public Rigidbody hit;
		public Rigidbody miss;
		public Rigidbody nice;
		public Rigidbody great;
		public Rigidbody excellent;

		public float start_y;
		public bool dead;
		float rot;
		private float wave;
		private float vel_y;
		private Vector3 pos_now;
		public Vector3 pos_new;
		float Scale;

		public SoundManager sound_manager;
		public Material heri_meisai1;
		public Material heri_meisai2;
		public Material heri_meisai3;

		public int count;
		public bool right;
		public bool dontMove;

		void  Start ()
		{
		m_centerPosition = transform.position;
		r= Random.Range(-4,4);
		rot = 0f;
		wave = -0.005f;
		dead = false;	
		Scale = 1f;
		test = 0;
		vel_y = 0.5f;
		start_y = rigidbody.position.y;
		// Start runs after the spawner sets the rotation, so this copy from clone decides the
		// final orientation.
		rigidbody.transform.localEulerAngles = clone.transform.localEulerAngles;
		pos_new = new Vector3(0f,0f,0f);

		wave = Mathf.PI*1.5f;

			dontMove = false;

		}	

		void  FixedUpdate ()
		{
				if (game_over.Over || dontMove) {
						rigidbody.velocity = new Vector3 (0f, 0f, 0f);
				} else {
						count++;
						// Each rotor frame lasts 5 steps, and heri_meisai3 also covers counts 0 to
						// 4.
						if (count >= 5 && count < 10) {
								renderer.material = heri_meisai1;	
						}
						if (count >= 10 && count < 15) {
								renderer.material = heri_meisai2;	
						}
						if (count >= 15) {
								renderer.material = heri_meisai3;
								count = 0;		
						}

						// The death effect shrinks by 0.01 and tilts by 0.75 degrees per step, so
						// scale reaches 0 after 100 steps.
						if (dead) {
						//死んだ時に縮んでいくエフェクト
								if (!game_over.Over) {
										Scale -= 0.01f;
								}
						//死んだ時に回転しながら落ちていくエフェクト
								rot += 0.75f;	
								if (!right) {	
										transform.eulerAngles = new Vector3 (90f - rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (1.518f * Scale, 1f, 0.639f * Scale);
								} else {
										transform.eulerAngles = new Vector3 (90f + rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (-1.518f * Scale, 1f, 0.639f * Scale);
								}
						} else {//ふわふわ動く
			// The drift is 10 units per second, leftward unless right is set. The bob reaches +5
			// at 1.875 s and -5 at 5.625 s of each 7.5 s period.
			float deltaTime = Time.deltaTime;
			
						if (!right) {
			//移動距離
					m_centerPosition.x += deltaTime * m_speed;
						} else {
								m_centerPosition.x -= deltaTime * m_speed;
						}
			//1秒間の回転数
			float rotationSpeed = 360.0f / m_period;
			//回転数をそのまま角度に置き換えて反映
			m_degrees = Mathf.Repeat(m_degrees + deltaTime * rotationSpeed, 360.0f);
			//度数法からラジアンに変換する
			float radian = m_degrees * Mathf.Deg2Rad;
			
			//上下方向
			Vector3 addPosition = new Vector3(0f, m_amplitude * Mathf.Sin(radian), 0f);
			//移動先
			transform.position = m_centerPosition + addPosition;
			
			
						}
				}
		}

		public void GoRight ()
		{
				right = true;
				transform.localScale = new Vector3 (transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);	
		}

		void OnTriggerEnter (Collider collider)
		{
				if (!dead) {
						//弾丸に当たりました
						if (collider.gameObject.tag == "Bullet") {
								if (!right) {
										rigidbody.velocity = new Vector3 (-10f, 0f, 0f);
								} else {
										rigidbody.velocity = new Vector3 (10f, 0f, 0f);
								}
								rigidbody.useGravity = true;
								sound_manager.PlayOneShot (SoundManager.SE_TANK_HIT);
								// Score uses the combo before it is raised: 0 gives hit +200, 1
								// nice +250, 2 great +300, and 3 or more excellent +250. For
								// example, three hits in a row starting from 0 add 200 + 250 + 300
								// = 750 and leave combo at 3.
								if (numbers.combo == 0) {
										Instantiate (hit, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
										numbers.score += 200;								
								}
								if (numbers.combo == 1) {
										Instantiate (nice, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
										numbers.score += 250;				
								}	
								if (numbers.combo == 2) {
										Instantiate (great, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
										numbers.score += 300;				
								}	
								if (numbers.combo >= 3) {
										Instantiate (excellent, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
										numbers.score += 250;				
								}
								numbers.combo++;
								Destroy (gameObject);
						}  else if (collider.gameObject.tag == "Stop") {
								dontMove = true;	
						} else {
								batuspwn.life--;	//当たると引きかえに人が死にます
								// Destroy takes effect at the end of the frame, so the miss marker
								// can still be placed from this transform, 19 units to the right.
								Destroy (gameObject);
								//何か当たってMissと表示させます
								Instantiate (miss, transform.position + new Vector3 (19f, 0f, -0.5f), transform.rotation);
						} 
			} else if(collider.gameObject.tag == "KillBox") {
				Destroy(gameObject);
			}
		}
}
