/*
 * A public static flag, flg_dead, starting false and shared program-wide.
 */
using UnityEngine;

public class BlackHole : MonoBehaviour
{
	public static bool flg_dead = false;
}
