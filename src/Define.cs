using UnityEngine;

/// <summary>
/// Game settings chosen before a scene loads: the mode (4 is the white look, 2 the special tank
/// mode) and the droid and white looks.
/// </summary>
public class Define
{
	public static int GAME_MODE = 0;
	public static bool DEFINE_DROID_MODE_FLG = false;
	public static bool DEFINE_WHITE_MODE_FLG = false;
}
