/*
 * Cycles a quad through three materials each time numbers.shown lands on a multiple of 5000. The
 * current material fades by 0.01 alpha per FixedUpdate, and once the alpha read from
 * renderer.material reaches zero, Change advances now and next and all three materials are reset
 * to opaque. Later in that same step the change block puts now on this renderer and next on
 * backgroud2.
 */
using UnityEngine;

public class Background : MonoBehaviour {
	public GameObject backgroud2;
	
	public Material Tank_back_1;
	public Material Tank_back_2;
	public Material Tank_back_3;
    
    public Numbers numbers;
	
	public int num;
	public int now;
	public int next;
	
	public float test;
	
	public bool fade;
	public bool change;
	// Use this for initialization
	void Start () {
		
		test = 1;
		
		num = 0;
		renderer.material = Tank_back_1;
		Tank_back_1.color = new Color(1, 1, 1, 1);
		Tank_back_2.color = new Color(1, 1, 1, 1);
		Tank_back_3.color = new Color(1, 1, 1, 1);
		
		now = 1;
		next = 2;
	}
	
	void FixedUpdate () {
		
		// Example: shown 5000 with num 0 starts a fade and sets num to 5000, so later steps still
		// at 5000 are skipped.
		if(numbers.shown % 5000 == 0 && num != numbers.shown){
			Debug.Log("5000");
			num = numbers.shown;
			fade = true;
		}
		
		if(fade == true) {
			if(now == 1) {
				Tank_back_1.color -= new Color(0, 0, 0, 0.01f);
			}
			if(now == 2) {
				Tank_back_2.color -= new Color(0, 0, 0, 0.01f);
			}
			if(now == 3) {
				Tank_back_3.color -= new Color(0, 0, 0, 0.01f);
			}
			Color a = renderer.material.color;
			if(a.a <= 0) {
				Change();
				
				Tank_back_1.color = new Color(1, 1, 1, 1);
				Tank_back_2.color = new Color(1, 1, 1, 1);
				Tank_back_3.color = new Color(1, 1, 1, 1);
				
				fade = false;
			}
		}
		
		if(change == true) {
			if(next == 1) {
              backgroud2.renderer.material = Tank_back_1;
			}
			if(next == 2) {
              backgroud2.renderer.material = Tank_back_2;
			}
			if(next == 3) {
              backgroud2.renderer.material = Tank_back_3;
			}

			if(now == 1) {
			 renderer.material = Tank_back_1;
			}
			if(now == 2) {
			 renderer.material = Tank_back_2;
			}
			if(now == 3) {
			 renderer.material = Tank_back_3;
			}
			
			change = false;
		}
	}

	/// <summary>
	/// now takes next, and next advances 1, 2, 3, then back to 1; the change flag is consumed
	/// further down the same FixedUpdate.
	/// </summary>
	void Change() {
		now = next;
		next++;
		if(next > 3) {
			next = 1;
		}
		change = true;
		
	}
}
