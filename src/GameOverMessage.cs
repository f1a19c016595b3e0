/*
 * StartMessage activates the object this component sits on, showing it.
 */
using UnityEngine;

public class GameOverMessage : MonoBehaviour
{
	public void StartMessage()
	{
		this.gameObject.SetActive( true );
	}
}
