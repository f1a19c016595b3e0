using UnityEngine;

public class CannonStart : MonoBehaviour
{
	bool flg_escape = false;
	bool flg_start = false;
	public Player player;
	public tk2dSprite shuttle;

	public Smoke particle_red;
	public Smoke particle_white;
	
	// Use this for initialization
	void Start()
	{
		particle_red.StartParticle( false );
		particle_white.StartParticle( false );
	}
	
	/// <summary>
	/// The player is hidden while in the shuttle.
	/// </summary>
	void FixedUpdate()
	{
		if (player.flg_shuttle == true) {
			player.MeshRender( false );
		}else{
			player.MeshRender( true );
		}
		// The start button sets flg_start through ClickStartBt; the handover then frees input and
		// removes this object.
		if (flg_start) {
			TouchAndMouse.flg_start = true;
			TouchAndMouse.flg_space = true;
			player.flg_startCannon = false;
			player.rigidbody.useGravity = false;
			Destroy( this.gameObject );
		}
	}

	//スタートボタン
	void ClickStartBt()
	{
		flg_start = true;
	}
}
