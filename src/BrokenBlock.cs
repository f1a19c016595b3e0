/*
 * Fades out and deactivates the block after the player touches it.
 */
using UnityEngine;

public class BrokenBlock : MonoBehaviour
{
	bool DeleteFlg;
	public float LifeSpeed;
	float Life = 10f;
	public ParticleSystem smoke;
	public tk2dSprite sprite;

	// Use this for initialization
	void Start()
	{
		smoke.Stop();
	}

	void FixedUpdate()
	{
		if(!DeleteFlg){
			return;
		}
		Life -= LifeSpeed;
		sprite.color = new Color(1,1,1,Life / 10f);
		// With Life at 10 and speed 0.5, Life reaches 0 after 20 steps and goes negative on the
		// 21st.
		if(Life < 0){
			this.gameObject.SetActive( false );
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "Player"){
			DeleteFlg = true;
			LifeSpeed = 0.5f;
			smoke.Play();
		}
	}
}
