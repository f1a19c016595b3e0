using UnityEngine;

/// <summary>
/// The result panel is this object; StartResult shows it.
/// </summary>
public class Result : MonoBehaviour
{
	public bool ResultFlg;

	public void StartResult()
	{
		ResultFlg = true;
		this.gameObject.SetActive( true );
	}
}
