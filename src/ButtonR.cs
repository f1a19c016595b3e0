using UnityEngine;

/// <summary>
/// This button has no behaviour of its own.
/// </summary>
public class ButtonR : MonoBehaviour {
	public Material buttonUp;
	public Material buttonDown;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
