/*
 * Does the same fade-in and frame stepping with red materials. While EnemyManager.tk is false it
 * cycles man0, man1 and man2 every 50 steps and reapplies Scale to the x size. Once tk is true it
 * alternates man4 and man5 and leaves the scale alone.
 */
using UnityEngine;

public class Camle0 : MonoBehaviour {

	public EnemyManager enemymanger;
	public Material man0_red;
	public Material man1_red;
	public Material man2_red;
	public Material man3_red;
	public Material man4_red;
	public Material man5_red;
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

			if(!enemymanger.tk) {
				////カム気ー君の足のアニメーションを行う
				if(count>=50&& count<100) {
					renderer.material = man1_red;
				}
				if(count>=100 && count<150) {
					renderer.material = man2_red;
				}
				// Reaching 150 shows man0 and restarts the count, so man0 is the frame for counts
				// 0 to 49 of every cycle.
				if(count>=150) {
					renderer.material = man0_red;
					count = 0;
				}
				gameObject.transform.localScale = new Vector3(1f * Scale,1f,1f );
			}
			else {
				////カム気ー君の足のアニメーションを行う
				if(count>=50 && count<100) {
					renderer.material = man4_red;
				}
				// In this loop man5 stays on screen from the reset until count reaches 50 again.
				if(count>=100) {
					renderer.material = man5_red;
					count = 0;
				}
			}
		}
	}
}
