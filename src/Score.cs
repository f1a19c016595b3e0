/*
 * Counts stars, big stars and a score, and shows the first two on text meshes. The shown values
 * tick up by one per frame toward the real ones.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	public int star;
	int disp_star;
	public TextMesh star_mesh;

	public int bigstar;
	int disp_bigstar;
	public TextMesh bigstar_mesh;

    public int score;
    int disp_score;

	string language;

	// Use this for initialization
	void Start ()
	{
		language = Application.systemLanguage.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (disp_star < star) {
			disp_star++;
		} else {
			// If the real count is lower, the display snaps down to it at once.
			disp_star = star;
		}
		if (disp_bigstar < bigstar) {
			disp_bigstar++;
		} else {
			disp_bigstar = bigstar;
		}
	
		if (language == "Japanese") {
			star_mesh.text = disp_star + "個";
			bigstar_mesh.text = disp_bigstar + "個";
		} else {
			star_mesh.text = disp_star + "pt";
			bigstar_mesh.text = disp_bigstar + "pt";
		}
	}	

	/// <summary>
	/// Each call adds one to the counter whose name matches kind, kept within 0..99999999. Any
	/// other string changes nothing.
	/// </summary>
	public void AddScore( string kind ){
		if (kind == "Star") {
			star++;
			if(star < 0){
				star = 0;
			}
			if(star > 99999999){
				star = 99999999;
			}
		}
		if (kind == "BigStar") {
			bigstar++;
			if (bigstar < 0) {
				bigstar = 0;
			}
			if (bigstar > 99999999) {
				bigstar = 99999999;
			}
		}
		if (kind == "Score") {
			score++;
			if(score < 0){
				score = 0;
			}
			if(score > 99999999){
				score = 99999999;
			}
		}
	}
}
