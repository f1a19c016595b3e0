using UnityEngine;

/// <summary>
/// Counts down from 3 in seconds, then fades and grows the text before handing over to the cannon
/// and the shot.
/// </summary>
public class StartSignal : MonoBehaviour
{
	TextMesh circle_text;
	public TextMesh num_text;
	float time = 3;
	int state = 3;
	public GameObject Ready;
	public GameObject Go;
	float Alpha = 1;
	float Scale = 1;
	public Bullet bullet;
	public Houtou houtou;

	public Smoke particle_red;
	public Smoke particle_white;

	public SoundManager sound_manager;

	// Use this for initialization
	void Start () {
		circle_text = gameObject.GetComponent<TextMesh>();
		num_text.text = "3";
		sound_manager.PlayRoop (SoundManager.BGM_TANK);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(time > 0){
			time -= Time.deltaTime;
		}
		// Each step fires once because state is compared, so the text is set once per number.
		if (time <= 2 && state != 2) {
			num_text.text = "2";
			state = 2;
		}
		if (time <= 1&& state != 1) {
			num_text.text = "1";
			state = 1;
		}
		if (time <= 0 && state != 0) {
			num_text.text = "0";
			state = 0; 
		}

		// state is -1 after each fade step, but once time is out the checks above bring it back to
		// 0 on the next frame, so the fade goes on every frame until Alpha is below 0.
		if (state == 0) {
			if (Alpha >= 0){
				Alpha -= 0.05f;
				Scale += 0.05f;
				num_text.renderer.material.color = new Color (num_text.renderer.material.color.r, num_text.renderer.material.color.g, num_text.renderer.material.color.b, Alpha);
				gameObject.transform.localScale = new Vector3 (Scale, Scale, 1);
				state = -1;
			} else {
				// Removing this object ends the countdown, so firing is enabled once, right here.
				Destroy (num_text.gameObject);
				Destroy (gameObject);
				houtou.rot_strt = true;
				bullet.Shootable = true;
			}
		}
	}
}
