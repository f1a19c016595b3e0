/*
 * Snaps this object onto the player's position every frame; Player holds one as its magnet area.
 */
using UnityEngine;

public class PlayerTracking : MonoBehaviour {
	public Player player;
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		gameObject.transform.position = player.gameObject.transform.position;
	}
}
