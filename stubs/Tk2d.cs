// Stand-in for 2D Toolkit's sprites, sprite animation and text: names and numbers only, nothing
// is drawn. Missing art is a list of sprite names.
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public string[] spriteNames;
	public tk2dSpriteCollectionData(params string[] spriteNames) { this.spriteNames = spriteNames; }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;

	public int GetSpriteIdByName(string name)
	{
		return System.Array.IndexOf(Collection.spriteNames, name);
	}

	public string CurrentSpriteName
	{
		get { return spriteId >= 0 && spriteId < Collection.spriteNames.Length ? Collection.spriteNames[spriteId] : "?"; }
	}
}

public class tk2dSpriteAnimationFrame
{
	public int spriteId;
}

public class tk2dSpriteAnimationClip
{
	public tk2dSpriteAnimationFrame[] frames;
	public float fps = 30;
}

public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips;
}

/// <summary>
/// Plays clip 0 in a loop: the shown sprite is the frame that the clip's time and fps reach.
/// </summary>
public class tk2dAnimatedSprite : tk2dSprite
{
	public tk2dSpriteAnimation anim;
	float clipTime;

	void Update()
	{
		tk2dSpriteAnimationClip clip = anim.clips[0];
		clipTime += Time.deltaTime * clip.fps;
		spriteId = clip.frames[(int)clipTime % clip.frames.Length].spriteId;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	// What is on screen: the text as of the last Commit.
	public string shownText = "";

	public void Commit() { shownText = text; }
}
