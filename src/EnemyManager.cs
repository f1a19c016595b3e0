/*
 * Moves an enemy emitter in a random vertical walk and, on a countdown, instantiates one of five
 * enemy prefabs with a starting velocity. Each active step adds one to time, and Spawn runs when
 * time reaches spawn_timer. spawn_timer is recalculated from numbers.score and Define.GAME_MODE.
 * Spawn uses count and count2 to limit runs of heri_closs and of the other types. In SpcialMode,
 * enemies are sent rightward.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
		public Game_Over game_over;
		private Rigidbody rigidbody;
		private MeshRenderer mesh;
		private BoxCollider box_collider;
		public Numbers numbers;
		public int count = 0;
		public int count2 = 0;
		public Rigidbody heri_closs;
		public Rigidbody heri_meisai;
		public Rigidbody jet_blue;
		public Rigidbody jet_glay;
		public Rigidbody jet_stels;
		public Rigidbody cloud;
		public bool random = false;

		public int r = 0;
		public int l = 0;
		private int time = 0;
		public int spawn_timer;
		public Rigidbody clone;

		private Vector3 pos_now;
		private Vector3 pos_spn;
		public float upper;
		public float lower;
		public float middle;
		public bool tk;
		public AudioSource stop;

		///
		///GameObjectの表示状態が変更された時に最初の Updateの直前で呼び出される
		///初期化に使用
		///
		public bool SpcialMode;
		private int direction;

		void Start ()
		{
				rigidbody = gameObject.GetComponent<Rigidbody> ();
				if (SpcialMode) {
						// The special emitter starts 70 steps behind, so its first spawn comes 70
						// steps after a normal emitter's with the same timer.
						time = -70;
				} else {
						time = 0;
				}


				l = 0;
				count = 0;
				tk = false;
				random = true;
				spawn_timer = 250;
				pos_now = rigidbody.position;
				pos_spn = pos_now;
				lower = -62.5f;
				middle = -80f;
				upper = -95f;
		}

		void FixedUpdate ()
		{
				// && binds before ||, so a normal emitter always runs and a SpcialMode one runs
				// only when GAME_MODE is 2.
				if (SpcialMode && Define.GAME_MODE == 2 || !SpcialMode) {
						r = Random.Range (-10, 10);
						time++;
						pos_spn.y += r;
						// middle takes the height before clamping, so it can sit up to 9 past
						// either bound, and Spawn reads it.
						middle = pos_spn.y;
						// upper (-95) is the smaller number, so the clamp keeps y within [-95,
						// -62.5].
						if (pos_spn.y <= upper) {
								pos_spn.y = upper;					
						}
						if (pos_spn.y >= lower) {
								pos_spn.y = lower;		
						}
						rigidbody.transform.position = pos_spn;
						// time resets even when the game is over and nothing spawns. While
						// timeScale isn't 1, time keeps climbing, so a spawn follows on the first
						// step back at normal speed.
						if (time >= spawn_timer && Time.timeScale == 1f) {
								if (!game_over.Over) {
				
										Spawn ();
								}
								time = 0;
						}
						
						//難易度
						if (Define.GAME_MODE == 0) {
								// The thresholds rise, so the last one met wins: a score of 5000
								// gives 150. This branch sets no base value, so below 1000 the
								// timer stays at Start's 250.
								if (numbers.score >= 1000) {
										spawn_timer = 200;					
								}	
								if (numbers.score >= 2000) {
										spawn_timer = 180;					
								}
								if (numbers.score >= 4000) {
										spawn_timer = 150;					
								}
								if (numbers.score >= 6000) {
										spawn_timer = 120;					
								}
								if (numbers.score >= 8000) {
										spawn_timer = 90;					
								}
								if (numbers.score >= 10000) {
										spawn_timer = 80;					
								}	
								if (numbers.score >= 15000) {
										spawn_timer = 70;					
								}
						}
						//難易度
						if (Define.GAME_MODE == 1) {
								// This mode and mode 2 reset a base every step before applying
								// thresholds; for example, a score of 4500 here gives 80.
								spawn_timer = 100;
								if (numbers.score >= 2000) {
										spawn_timer = 90;					
								}
								if (numbers.score >= 4000) {
										spawn_timer = 80;					
								}
								if (numbers.score >= 6000) {
										spawn_timer = 70;					
								}
						}
						if (Define.GAME_MODE == 2) { //easy特殊
								spawn_timer = 140;
						
								if (numbers.score >= 2000) {
										spawn_timer = 130;					
								}
								if (numbers.score >= 4000) {
										spawn_timer = 120;					
								}
								if (numbers.score >= 6000) {
										spawn_timer = 110;					
								}
								if (numbers.score >= 8000) {
										spawn_timer = 100;					
								}
						}
						if (tk) { //ゲームが終わったら
				
								stop.Stop ();
						}
				}
		}

		//敵生成
		void Spawn ()
		{
				if (random) {
						// Range(0, 5) with ints gives 0 to 4, one value for each prefab below.
						r = Random.Range (0, 5); //0-4
				} else {
						r = 0;
				}
				if (Define.GAME_MODE == 2) {
						// count limits the heri_closs in flight (each one that leaves gives one back);
						// count2 limits non-heri_closs spawns in a row, forcing a heri_closs back in.
						if (r == 0 && count >= 3) {
								r = 1;	
								Debug.Log (" r == 0 && count >=4 ");
						}
						// This test runs after the first, so both can apply. In mode 2 with count
						// 3 and count2 6, a drawn 0 becomes 1 and then 0 again.
						if (r > 0 && count2 >= 6) {
								r = 0; 	
								Debug.Log (" r > 0 && count2 >= 3 ");
						}
				} else {
						if (r == 0 && count >= 5) {
								r = 1;	
								Debug.Log (" r == 0 && count >=4 ");
						}
						if (r > 0 && count2 >= 5) {
								r = 0; 	
								Debug.Log (" r > 0 && count2 >= 3 ");
						}
				}
				
				// This check comes after the limits, so even a heri_closs forced by count2 becomes
				// heri_meisai when middle is at or below -87.5.
				if (r == 0 && middle <= -87.5f) {
						r = 1;	
				}
				if (r == 0) {
						clone = heri_closs;	
				}	
				else if (r == 1) {	
						clone = heri_meisai;	
				} else if (r == 2) {
						clone = jet_blue;	
				} else if (r == 3) {
						clone = jet_glay;	
				} else if (r == 4) {
						clone = jet_stels;	
				}
				Rigidbody newMonster = (Rigidbody)Instantiate (clone, transform.position, transform.rotation);
				// Every spawn takes heri_closs's prefab rotation, whichever prefab was cloned.
				newMonster.gameObject.rigidbody.rotation = heri_closs.gameObject.rigidbody.rotation; //どっから出てきても動かすように
				// GoRight runs right after Instantiate, before the new enemy's Start. direction
				// then flips the sign of the spawn velocity.
				if (SpcialMode) {
						if (r == 0) {
								newMonster.GetComponent<Heri_closs> ().GoRight ();	
						}
						if (r == 1) {
								newMonster.GetComponent<Heri_meisai> ().GoRight ();	
						}
						if (r == 2) {
								newMonster.GetComponent<Jet_blue> ().GoRight ();	
						}
						if (r == 3) {
								newMonster.GetComponent<Jet_glay> ().GoRight ();	
						}
						if (r == 4) {
								newMonster.GetComponent<Jet_stels> ().GoRight ();	
						}			
						direction = -1;
				} else {
						direction = 1;
				}
				// Speeds are 9 for heri_closs, 15 for jet_blue and 10 for the rest. Only a
				// heri_closs spawn adds to count and clears count2.
				if (r == 0) {
						newMonster.velocity = new Vector3 (-9f * direction, 0f, 0f); //回る奴
						count++;
						count2 = 0;
				} else if (r == 2) {
						newMonster.velocity = new Vector3 (-15f * direction, 0f, 0f); //ジェット機
						count2++;
				} else {
						newMonster.velocity = new Vector3 (-10f * direction, 0f, 0f);
						count2++;					
						
				}				
				
		}
}
