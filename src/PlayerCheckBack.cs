/*
 * Turns a tap on a CheckBox collider into a speed boost. A press counts only when the game is not
 * paused, and on release a ray from the main camera at the mouse position adds ADDSPEED to
 * player.addspeed, capped at MAX_ADDSPEED, unless a chalk line is being drawn.
 */
using UnityEngine;

public class PlayerCheckBack : MonoBehaviour {
	public Player player;
	public SoundManager sound_manager;
	
	private float MAX_ADDSPEED = 60;
	/// <summary>
	/// Each tap adds 25.5, so the third tap hits the cap: 25.5, 51, then 76.5 clamped to 60.
	/// </summary>
	private float ADDSPEED = 51.0f / 2;
	
	public TouchAndMouse touch_and_mouse;
	public Camera camera;
	
    public bool flg_touch;

	// Use this for initialization
	void Start () {
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) MouseButtonDown();
		if (Input.GetMouseButtonUp(0)) MouseButtonUp();
	}
	
    public void MouseButtonDown()
    {
	    if (touch_and_mouse.pause.PauseFlg) {
         this.flg_touch = false;
	       return;
        }

        this.flg_touch = true;
    }

    public void MouseButtonUp() {
        if (!this.flg_touch) {
           return;
        }

		if (!ChalkLineManager.flg_drawline ) CheckRay();
	}

    private void CheckRay ()
    {
		Vector3 mp = Input.mousePosition;
		Ray ray = Camera.main.ScreenPointToRay(mp);
		
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit)) {
          
			if(hit.collider.gameObject.tag == "CheckBox") {
				player.addspeed += ADDSPEED;
				if (player.addspeed > MAX_ADDSPEED) player.addspeed = MAX_ADDSPEED;

				player.flg_add = true;
			
				sound_manager.PlayOneShot(SoundManager.SE_CANNON_SHOT);
			}
		}
	}
}
