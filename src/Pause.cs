using UnityEngine;

/// <summary>
/// The pause panel is this object; time stands still while it shows.
/// </summary>
public class Pause : MonoBehaviour
{
	public bool PauseFlg;

	public void StartPause( bool flg )
	{
		PauseFlg = flg;
		this.gameObject.SetActive( flg );
		if (flg) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
}
