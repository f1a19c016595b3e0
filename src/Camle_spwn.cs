/*
 * Places eleven figures in a fixed order as the shown score reaches 5000, 10000 and so on up to
 * 55000, alternating the CamleClone and CamleClone0 prefabs. camle_num is the stage index. A block
 * fires only when shown equals its exact value and the stage matches, then it advances the stage,
 * so stages run in order and each runs at most once. From the second stage on, the CamleSpwn body
 * moves by a relative offset before each spawn.
 */
using UnityEngine;

public class Camle_spwn : MonoBehaviour {

	public Rigidbody CamleSpwn;
	public Numbers numbers;
	public int camle_num;
	public Rigidbody CamleClone;
	public Rigidbody CamleClone0;

	public int count;

	void Start () {
		count = 0;
		camle_num = 0;
	}
	
	void  FixedUpdate () {
		//カム気ー君出現
		if(numbers.shown == 5000 && camle_num == 0 ) {
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num = 1;
		}
		//カム気ー０君出現
		if(numbers.shown == 10000 && camle_num == 1 ) {
			// The offsets add up: after this stage the point is start + (45, -3, 0.1), and after
			// the 15000 stage it is start + (15, 3, 0.2).
			CamleSpwn.position += new Vector3(45f,-3f,0.1f);
			// Every spawn, including the CamleClone0 ones, takes its rotation from CamleClone's
			// Rigidbody.
			Instantiate(CamleClone0,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		//カム気ー君出現
		if(numbers.shown == 15000 && camle_num == 2 ) {
			CamleSpwn.position += new Vector3(-30f,6f,0.1f);
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 20000 && camle_num == 3 ) {
			CamleSpwn.position += new Vector3(35f,-3f,0.1f);
			Instantiate(CamleClone0,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 25000 && camle_num == 4  ) {
			CamleSpwn.position += new Vector3(-60f,2f,0.1f);
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 30000 && camle_num == 5 ) {
			CamleSpwn.position += new Vector3(45f,-3f,0.1f);
			Instantiate(CamleClone0,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 35000 && camle_num == 6 ) {
			CamleSpwn.position += new Vector3(-40f,6f,0.1f);
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 40000 && camle_num == 7 ) {
			CamleSpwn.position += new Vector3(35f,-3f,0.1f);
			Instantiate(CamleClone0,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 45000 && camle_num == 8 ) {
			CamleSpwn.position += new Vector3(-25f,1f,0.1f);
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 50000 && camle_num == 9 ) {
			CamleSpwn.position += new Vector3(55f,-3f,0.1f);
			Instantiate(CamleClone0,CamleSpwn.position,CamleClone.rigidbody.rotation);
			camle_num++;
		}
		if(numbers.shown == 55000 && camle_num == 10 ) {
			CamleSpwn.position += new Vector3(-30f,6f,0.1f);
			Instantiate(CamleClone,CamleSpwn.position,CamleClone.rigidbody.rotation);
			// After this eleventh stage camle_num is 11, which matches no block, so spawning ends.
			camle_num++;
		}
	}
}
