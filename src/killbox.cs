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
	/// Unity does not call a method with this name, so this handler only runs if invoked by other
	/// code.
	/// </summary>
	void OnCollision(Collision collision)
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
