using UnityEngine;

/// <summary>
/// Shown while the player is invincible.
/// </summary>
public class GuardBlock : MonoBehaviour
{
	public void Pop( bool flg )
	{
		if (flg) {
			this.gameObject.SetActive( true );
		} else {
			this.gameObject.SetActive( false );
		}
	}
}
