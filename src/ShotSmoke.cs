/*
 * Only holds a reference to a particle system, wired from outside.
 */
using UnityEngine;

public class ShotSmoke : MonoBehaviour
{
	public ParticleSystem particle;
}
