/*
 * Tracks left and right button presses as PUSH states set by ClickLeft and ClickRight, and clears
 * both whenever the primary mouse button is released.
 */
using UnityEngine;

public class UI : MonoBehaviour {
	
	private int StateLeftBt;
	private int StateRightBt;
	
	private const int STATE_NONE = 0;
	private const int STATE_PUSH = 1;
	
	// Update is called once per frame
	void Update () {
		
		//ボタンを離すとステートを戻す
		if(Input.GetMouseButtonUp(0) == true) {
			StateLeftBt = STATE_NONE;
			StateRightBt = STATE_NONE;
		}
	}

    	//左ボタンを押した時の処理
	void ClickLeft()
    {
		StateLeftBt = STATE_PUSH;
	}	

	//右ボタンを押した時の処理
	void ClickRight()
    {
		StateRightBt = STATE_PUSH;
	}
}
