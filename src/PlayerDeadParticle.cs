/*
 * Plays the death particle once at the player's position on the first step Player.flg_dead is
 * seen, and keeps it stopped until then.
 */
using UnityEngine;

public class PlayerDeadParticle : MonoBehaviour {
	
	private bool flg_use;
	public ParticleSystem particle;
	public Player player;
	
	// Use this for initialization
	void Start () {
		
		particle.Stop();
	}
	
	void FixedUpdate () {
		
		if(Player.flg_dead == true && flg_use == false) {
			particle.transform.position = player.transform.position;
			particle.Play();
			flg_use = true;
		}
		
		if (flg_use == false) {
			particle.Stop();
		} 
	}
}
