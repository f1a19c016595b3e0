using UnityEngine;

/// <summary>
/// Shown while the player is invincible.
/// </summary>
public class GuardBlock : MonoBehaviour
{
	public void Pop( bool flg )
	{
		this.gameObject.SetActive( flg );
	}
}
