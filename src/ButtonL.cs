/*
 * Shows the pressed material while count is positive, counting down once per FixedUpdate.
 */
using UnityEngine;

public class ButtonL : MonoBehaviour {
	
	public Material buttonUp;
	public Material buttonDown;
	
	public Game_Over game_over;
	
	public Bullet bullet;

	public int count;
	
	// Use this for initialization
	void Start () {
		renderer.material = buttonUp;
	}
	
	void FixedUpdate () {
		if(count > 0) {
			count--;
			renderer.material = buttonDown;
		} else {
			renderer.material = buttonUp;
		}
	}
	void Push(){
		if(!game_over.Over){
			if(bullet.Shootable) {
				
				// Each accepted press adds 15 steps, so repeated presses stack.
				count += 15;
			}
		}
	}
}
