/*
 * Drives the spinning helicopter. It bobs on a sine wave while its centre point drifts sideways,
 * and it cycles three rotor materials. It adds no score when shot: a bullet hit plays the voice
 * and siren, sets game_over.flg and EnemyManager.tk, and destroys it. A trigger tagged neither
 * Bullet nor Stop returns one place to EnemyManager.count. GoRight mirrors the sprite and reverses
 * the drift.
 */
using UnityEngine;
//回るヘリ
public class Heri_closs : MonoBehaviour
{
		//サインカーブ
		float m_speed = -9f;
		float m_amplitude = 5;
		float m_period = 7.5f;

		Vector3 m_centerPosition;
		float m_degrees;
		//-----------------
		public float rot;
		public Camle camle;
		public Game_Over game_over;
		public Scoring scoring;
		public Numbers numbers;
		public BatuSpwn batuspwn;
		public EnemyManager enemyManager;
		public Rigidbody clone;
		public bool dead;
		public float test;
		public int count;

		private float wave;
		private Vector3 pos_now;
		public Vector3 pos_new;
		public float Scale;

		public SoundManager sound_manager;
		public Rigidbody bang;
		public Material heri_closs1;
		public Material heri_closs2;
		public Material heri_closs3;
		public AudioSource stop;
		public bool right;

		public bool dontMove;

		void  Start ()
		{
			// The bob is added to this stored centre rather than to the current position, so
			// motion starts from the spawn point.
			m_centerPosition = transform.position;
			dead = false;	
			Scale = 1f;
			count = 0;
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
						// Frames change every 5 steps, and heri_closs3 stays for counts 0 to 4
						// after each reset.
						if (count >= 5 && count < 10) {
								renderer.material = heri_closs1;	
						}
						if (count >= 10 && count < 15) {
								renderer.material = heri_closs2;	
						}
						if (count >= 15) {
								renderer.material = heri_closs3;	
								count = 0;		
						}

						// Scale loses 0.01 per step and reaches 0 after 100 steps, while the tilt
						// grows 0.75 degrees per step. A negative x scale keeps the GoRight
						// mirror.
						if (dead) {
						//死んだ時に縮んでいくエフェクト
								if (!game_over.Over) {
										Scale -= 0.01f;
								}
						//死んだ時に回転しながら落ちていくエフェクト
								rot += 0.75f;	
								if (!right) {	
										transform.eulerAngles = new Vector3 (90f - rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (1.518f * Scale, 1f, 0.693f * Scale);
								} else {
										transform.eulerAngles = new Vector3 (90f + rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (-1.518f * Scale, 1f, 0.693f * Scale);
								}
						} else { //ふわふわ動く
			// m_speed is negative, so the centre drifts left at 9 units per second, or right when
			// right is set. The angle grows by 360 / 7.5 = 48 degrees per second and wraps at 360,
			// so one bob lasts 7.5 s and peaks 5 units up at 1.875 s.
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
				// This negates the current x scale, so a second call would flip the sprite back
				// while right stays true.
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
								dead = true;	
								sound_manager.PlayOneShot (SoundManager.VOICE);	
								sound_manager.PlayOneShot (SoundManager.SE_SIREN3);
								Instantiate (bang, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
								// In the shown code, tk makes EnemyManager stop its stop
								// AudioSource every step and switches Camle and Camle0 to their
								// man4/man5 loop.
								game_over.flg = true;
								enemyManager.tk = true; //死んだら新しい敵を出さない
								Destroy (gameObject);
						}  else if (collider.gameObject.tag == "Stop") {
								// After this, FixedUpdate zeroes the velocity and skips animation
								// and motion on every step.
								dontMove = true;	
						} else {
								// Any other trigger removes it without penalty and gives one
								// place back to the limit on heri_closs in flight.
								enemyManager.count--;	
								Destroy (gameObject);
						}
			  } else if (collider.gameObject.tag == "KillBox") {
				sound_manager.PlayOneShot (SoundManager.SE_TANK_HIT);	
				Destroy (gameObject);
			} 
		}
}
