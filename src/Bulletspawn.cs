/*
 * Caches its rigidbody position each physics step, so GetPos returns where the spawn point was at
 * the last FixedUpdate.
 */
using UnityEngine;

public class Bulletspawn : MonoBehaviour {
	
	private Rigidbody rigidbody;
	
	public Vector3	spawn_pos;
	
	// Use this for initialization
	void Start () {
	
		rigidbody = gameObject.GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
	
		spawn_pos = rigidbody.position;
	
	}
	
	
	public Vector3 GetPos() {
	
		return spawn_pos;
	}
}
