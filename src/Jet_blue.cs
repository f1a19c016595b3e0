/*
 * Controls the blue jet. It has no path of its own and flies on the Rigidbody velocity set at
 * spawn while two materials alternate. Triggers score it, freeze it or cost a life in the same
 * pattern as the camouflage helicopter, with a flatter combo table. Game over or a Stop trigger
 * zeroes the velocity each step, and once dead it shrinks and tilts.
 */
using UnityEngine;

public class Jet_blue : MonoBehaviour
{

		public Numbers numbers;
		public BatuSpwn batuspwn;
		public float rot;
		public Game_Over game_over;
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
		float Scale;

		public SoundManager sound_manager;
		public bool right;
		int count;
		public Material jet_blue1;
		public Material jet_blue2;

		public bool dontMove;

		void  Start ()
		{

				dead = false;	
				Scale = 1f;
				count = 0;
				// Start runs after the spawner sets the rotation, so this copy from clone gives
				// the final orientation.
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
						// Both tests run at count 10 and the later one wins, so jet_blue2 shows
						// for counts 5 to 9 and jet_blue1 for counts 0 to 4.
						if (count >= 5) {
								renderer.material = jet_blue2;	
						}
						
			//0.25秒の間に交互に
						if (count >= 10) {
								renderer.material = jet_blue1;	
							count = 0;		
			}
			
						if (dead) {
						//死んだ時に縮んでいくエフェクト
								if (!game_over.Over) {
										Scale -= 0.01f;
								}
						//死んだ時に回転しながら落ちていくエフェクト

								rot += 0.75f;	
								if (!right) {	
										transform.eulerAngles = new Vector3 (90f - rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (1.71f * Scale, 1f, 0.525f * Scale);

								} else {
										transform.eulerAngles = new Vector3 (90f + rot, 90, 270);
										gameObject.transform.localScale = new Vector3 (-1.71f * Scale, 1f, 0.525f * Scale);

								}
				
					
			
						}
				}
		}

		/// <summary>
		/// This mirrors by negating the x scale. Here right only sets the fall's push and mirror,
		/// since the flight velocity comes from the spawner.
		/// </summary>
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
								dead = true;	
			

								sound_manager.PlayOneShot (SoundManager.SE_TANK_HIT);
								// Combo 0 adds 200 and every later combo adds 250, so four
								// straight hits from 0 give 200 + 250 × 3 = 950.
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
										numbers.score += 250;				
								}	
								if (numbers.combo >= 3) {
										Instantiate (excellent, transform.position + new Vector3 (0f, 0f, -0.5f), transform.rotation);
										numbers.score += 250;				
								}
								numbers.combo++;
								Destroy (gameObject);
						} else if (collider.gameObject.tag == "Stop") {
								dontMove = true;	
						} else {
								batuspwn.life--;	//当たると引きかえに人が死にます
								// Destroy waits for the end of the frame, so the miss marker is
								// still placed from this transform, 19 units to the right.
								Destroy (gameObject);
								//何か当たってMissと表示させます
								Instantiate (miss, transform.position + new Vector3 (19f, 0f, -0.5f), transform.rotation);
						} 
			} else if(collider.gameObject.tag == "KillBox") {
				Destroy(gameObject);
			}
		}
}
