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
		// flg_start is never set here, so the handover that frees input and removes this object
		// needs it set elsewhere.
		if (flg_start) {
			TouchAndMouse.flg_start = true;
			TouchAndMouse.flg_space = true;
			player.flg_startCannon = false;
			player.rigidbody.useGravity = false;
			Destroy( this.gameObject );
		}
	}
}
