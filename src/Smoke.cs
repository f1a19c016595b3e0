/*
 * Plays or stops the particle system on its own object, by flag.
 */
using UnityEngine;

public class Smoke : MonoBehaviour
{
	public void StartParticle( bool flg )
	{
		if (flg) {
			particleSystem.Play();
		} else {
			particleSystem.Stop();
		}
	}
}
