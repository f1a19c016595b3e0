using UnityEngine;

public class KillBox : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void FixedUpdate ()
	{
	
	}
	/// <summary>
	/// The kill box is a trigger, so a tagged aircraft that enters it is removed.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "Heri_closs")
		{
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "Heri_meisai")
		{
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "Jet_blue")
		{
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "Jet_gley")
		{
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "Jet_stels")
		{
			Destroy(collider.gameObject);
		}
	}
}
