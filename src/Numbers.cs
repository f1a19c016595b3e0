using UnityEngine;

/// <summary>
/// The tank score: shown climbs 10 per physics step toward score and is what the text shows.
/// </summary>
public class Numbers : MonoBehaviour
{
	public int score;
	public int combo;
	public int shown;
	TextMesh text;

	// Use this for initialization
	void Start()
	{
		text = gameObject.GetComponent<TextMesh>();
	}

	void FixedUpdate()
	{
		if (shown < score) {
			shown += 10;
		}
		text.text = shown.ToString();
	}
}
