/*
 * Moves the flag to the x stored under LongestRecord in PlayerPrefs, or to -100 when nothing is
 * saved, and hides it in game modes 2 and 3.
 */
using UnityEngine;

public class LongestFlag : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//一番遠くまで飛んだ記録
		if (Define.GAME_MODE == 0) {
            // Mode 0 and the final else branch place the flag the same way.
            gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("LongestRecord", -100), gameObject.transform.position.y, gameObject.transform.position.z);
		} else if (Define.GAME_MODE == 3) {
            gameObject.SetActive(false);
		} else if (Define.GAME_MODE == 2) {
            gameObject.SetActive(false);
		} else {
            gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("LongestRecord", -100), gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
