/*
 * Drifts a faint cloud back and forth between the x positions of C_spwn1 and C_spwn2 at 0.025
 * units per physics step. Each time it turns, it jumps to the height of one of three spawn points.
 * It stays still while the game is over.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
		Rigidbody rigidbody;
		public bool move_right = false;
		public Game_Over game_over;
		public Rigidbody spawn;
		public Rigidbody C_spwn1;
		public Rigidbody C_spwn2;
		public Rigidbody C_spwn3;
		int r;

		///表示される時の雲の細さ
		void  Start ()
		{
				Color color = renderer.material.color;
				color.a = 0.25f;
				renderer.material.color = color;
		}

		///雲を動かします
		void FixedUpdate ()
		{
			if(game_over.Over) {
				;
			}
			else {
				// Random.Range with ints excludes 3, so r is 0, 1 or 2. A new pick is made every
				// step, but only the pick current at a turn is used.
				r= Random.Range(0,3);
				if (r == 0) {
					spawn = C_spwn1;
				}
				if (r == 1) {
					spawn = C_spwn2;
				}
				if (r == 2) {
					spawn = C_spwn3;
				}

				if (move_right) {
					gameObject.rigidbody.transform.position += new Vector3 (
							0.025f,
							0f,
							0f);
				} else {
					gameObject.rigidbody.transform.position -= new Vector3 (
							0.025f,
							0f,
							0f);
				}
				// A turn changes only y and keeps x, so the cloud starts back from the boundary it
				// reached.
				if (gameObject.rigidbody.transform.position.x <= C_spwn1.position.x) {
					move_right = true;	
					gameObject.rigidbody.transform.position = new Vector3 (
							gameObject.rigidbody.transform.position.x,
							spawn.position.y,
							gameObject.rigidbody.transform.position.z);
				}
				if (gameObject.rigidbody.transform.position.x >= C_spwn2.position.x) {
					move_right = false;			
					gameObject.rigidbody.transform.position = new Vector3 (
							gameObject.rigidbody.transform.position.x,
							spawn.position.y,
							gameObject.rigidbody.transform.position.z);
				}
			}
		}
}
