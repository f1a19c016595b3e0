/*
 * Fades a walking figure in, then swaps its green frame materials on a physics-step counter. The
 * shared EnemyManager.tk flag picks which frame loop it plays. Start has to run first, because it
 * clears the alpha and sets fade, and FixedUpdate counts frames only after the fade ends.
 */
using UnityEngine;

public class Camle : MonoBehaviour {
	
	public EnemyManager enemymanger;
	public Material man0_green;
	public Material man1_green;
	public Material man2_green;
	public Material man3_green;
	public Material man4_green;
	public Material man5_green;
	public Rigidbody CamleSpwn;
	public Numbers numbers;
	public float start_x;
	public float move_x;
	public float Scale;
	public bool TK;

	public int count;
	public int camle_num;
	public Rigidbody CamleClone;
	public bool fade;

	void Start () {
		start_x = transform.position.x;
		move_x  = 0.01f;
		count = 0;
		Scale = 1f;
		TK = false;
		fade = true;
		
		renderer.material.color = new Color(1f,1f,1f,0f);
	}

	void FixedUpdate () {
		// Alpha rises 0.0075 per step, so starting from 0 it passes 1 on the 134th step, and the
		// colour is then pinned to opaque white.
		if(fade) {
			// フェードインさせます
			renderer.material.color += new Color( 0, 0, 0, 0.0075f);
			// 完了したら完了フラグを立てて配置を正常に戻しましょう
			if( renderer.material.color.a >= 1f) {
				renderer.material.color = new Color(1f,1f,1f,1f);
				fade = false;
			}
		}
		else {
			count++;
			// The normal loop lasts 150 steps and keeps man0 from count 0 to 49. The tk loop lasts
			// 100 steps and holds man5 from 0 to 49 after each reset.
			if(!enemymanger.tk) {
				////カム気ー君の足のアニメーションを行う
				if(count>=50 && count<100) {
					renderer.material = man1_green;
				}
				if(count>=100 && count<150) {
					renderer.material = man2_green;
				}
				if(count>=150) {
					renderer.material = man0_green;
					count = 0;
				}
				gameObject.transform.localScale = new Vector3(1f * Scale,1f,1f );
			}
			else {
				////カム気ー君の足のアニメーションを行う
				if(count>=50 && count<100) {
					renderer.material = man4_green;
				}
				if(count>=100) {
					renderer.material = man5_green;
					count = 0;
				}
			}
		}
	}
}
