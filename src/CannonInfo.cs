using UnityEngine;

/// <summary>
/// Hidden on start; Pop(true) shows it again.
/// </summary>
public class CannonInfo : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		Pop( false );
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void Pop( bool flg )
	{
		if (flg) {
			this.gameObject.SetActive( true );
		} else {
			this.gameObject.SetActive( false );
		}
	}

}
