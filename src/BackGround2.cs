/*
 * Cross-fades four stacked sprites: ChangeBackground moves now through 1 to 4 with wraparound and
 * stores the previous index in last, and Update makes the new sprite opaque while fading the old
 * one by 0.01 alpha per frame.
 */
using UnityEngine;

public class BackGround2 : MonoBehaviour {
	public	tk2dSprite BackGround01;
	public	tk2dSprite BackGround02;
	public	tk2dSprite BackGround03;
	public	tk2dSprite BackGround04;
	
									
	public int last;
	public int now;
	
	public bool fade;
	
	
	// Use this for initialization
	void Start () {

		now = 1;
		
		BackGround01.color = new Color(1f, 1f, 1f, 1f);
		BackGround02.color = new Color(1f, 1f, 1f, 0f);
		BackGround03.color = new Color(1f, 1f, 1f, 0f);
		BackGround04.color = new Color(1f, 1f, 1f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(now == 2)BackGround02.color = new Color(1f, 1f, 1f, 1f);
		if(now == 3)BackGround03.color = new Color(1f, 1f, 1f, 1f);
		if(now == 4)BackGround04.color = new Color(1f, 1f, 1f, 1f);
		
		
		// At 0.01 per frame a full fade takes about 100 frames.
		if(last == 1) {
			if(BackGround01.color.a > 0) {
				BackGround02.color = new Color(1f, 1f, 1f, 1f);
				BackGround01.color -= new Color(0f, 0f, 0f, 0.01f);
			}
		}
		if(last == 2) {
			if(BackGround02.color.a > 0) {
				BackGround02.color -= new Color(0f, 0f, 0f, 0.01f);
			}
		}
		if(last == 3) {
			if(BackGround03.color.a > 0) {
				BackGround03.color -= new Color(0f, 0f, 0f, 0.01f);
			}
		}
		if(last == 4) {
			if(BackGround04.color.a > 0) {
				BackGround04.color -= new Color(0f, 0f, 0f, 0.01f);
			}
		}
		// Sprite 1 returns to opaque only once sprite 4 has faded out.
		if(now == 1) {
			if(BackGround04.color.a <= 0) {
				BackGround01.color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}
	public void ChangeBackground(){
		// Example: now 4 gives last 4, then now wraps to 1.
		last = now;
		now++;
		if(now > 4){
			now = 1;
		}
		
	}
}
