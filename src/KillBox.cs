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
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Heri_closs")
		{
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.tag == "Heri_meisai")
		{
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.tag == "Jet_blue")
		{
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.tag == "Jet_gley")
		{
			Destroy(collision.gameObject);
		}
		if(collision.gameObject.tag == "Jet_stels")
		{
			Destroy(collision.gameObject);
		}
	}
}
