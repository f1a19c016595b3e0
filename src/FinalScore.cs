/*
 * Mirrors numbers.score on a five-digit display that counts up to it, then records the finished
 * score once in a five-slot high score table kept in PlayerPrefs. Each physics step copies and
 * clamps the score, advances shown, maps each digit of shown through GetNumber's shared Number
 * field onto a digit object, and lays the digits out from this object's position. The high score
 * update waits until shown equals score, and the updated flag keeps it to a single call.
 */
using UnityEngine;
using System; //DateTimeを使用するために追加

public class FinalScore : MonoBehaviour {
	public Numbers numbers;
	public int score;
	public int shown;
	public Material Number;
	public int number;
	bool updated;

	public Material Zero;
	public Material One;
	public Material Two;
	public Material Three;
	public Material Four;
	public Material Five;
	public Material Six;
	public Material Seven;
	public Material Eight;
	public Material Nine;

	public GameObject F_Ones;
	public GameObject F_Tens;
	public GameObject F_Hundreds;
	public GameObject F_Thousands;
	public GameObject F_TenThousands;
	// Use this for initialization
	void Start () {
		score = 0;
		shown = 0;
		updated = false;
		F_Ones.transform.position = rigidbody.transform.position;
	}
	
	void FixedUpdate () {
		score = numbers.score;
		// Both values are capped at 99999 because only five digit places exist.
		if (score >= 99999){score = 99999;}
		if (shown >= 99999){shown = 99999;}
		if(shown < score)
		{
			// Steps by 100 while at least 100 behind, else by 10. Example: score 250 from 0 gives
			// 100, 200, then 210 through 250 in steps of 10.
			if(shown <= score-100)
			{shown += 100;}
			else
			{shown += 10;}
		}
			number = shown/10000%10;
			
			GetNumber(number);
			F_TenThousands.renderer.material = Number;
			
			number = shown/1000%10;
			
			GetNumber(number);
			F_Thousands.renderer.material = Number;
			
			number = shown/100%10;
			
			GetNumber(number);
			F_Hundreds.renderer.material = Number;
			
			number = shown/10%10;
			
			GetNumber(number);
			F_Tens.renderer.material = Number;
			
			number = shown%10;
			
			GetNumber(number);
			F_Ones.renderer.material = Number;

		// Only runs when the counter lands exactly on score; score is re-read every step, so the
		// value current at that moment is the one stored.
		if (score == shown && updated == false) 
		{
			UpdateHighScores();
			updated = true;
		}

		// Positions are recomputed every step from this object's position, with the digit k places
		// right of the leading one set 7 times k units to its right.
		if (shown >= 10000) 
		{
			F_TenThousands.transform.position = rigidbody.transform.position;
			F_Thousands.transform.position = rigidbody.transform.position + new Vector3(7,0,0);
			F_Hundreds.transform.position = rigidbody.transform.position + new Vector3(14,0,0);
			F_Tens.transform.position = rigidbody.transform.position + new Vector3(21,0,0);
			F_Ones.transform.position = rigidbody.transform.position + new Vector3(28,0,0);
		}
		else if (shown >= 1000) 
		{
			F_Thousands.transform.position = rigidbody.transform.position;
			F_Hundreds.transform.position = rigidbody.transform.position + new Vector3(7,0,0);
			F_Tens.transform.position = rigidbody.transform.position + new Vector3(14,0,0);
			F_Ones.transform.position = rigidbody.transform.position + new Vector3(21,0,0);
		}
		else if (shown >= 100)
		{
			F_Hundreds.transform.position = rigidbody.transform.position;
			F_Tens.transform.position = rigidbody.transform.position + new Vector3(7,0,0);
			F_Ones.transform.position = rigidbody.transform.position + new Vector3(14,0,0);
		}
		else if (shown >= 10)
		{
			F_Tens.transform.position = rigidbody.transform.position;
			F_Ones.transform.position = rigidbody.transform.position + new Vector3(7,0,0);
		}
		else if (shown == 0)
		{
			F_Ones.transform.position = rigidbody.transform.position;
		}
	}
	Material GetNumber(int number)
	{
		if (number == 0){Number = Zero;}
		if (number == 1){Number = One;}
		if (number == 2){Number = Two;}
		if (number == 3){Number = Three;}
		if (number == 4){Number = Four;}
		if (number == 5){Number = Five;}
		if (number == 6){Number = Six;}
		if (number == 7){Number = Seven;}
		if (number == 8){Number = Eight;}
		if (number == 9){Number = Nine;}
		
		return Number;
	}
	/// <summary>
	/// Finds the first of the five ranked slots the score reaches, shifts that slot and those below
	/// it down by one with their dates, and drops the old fifth entry. Example: table 900, 700,
	/// 500, 300, 100 with score 600 becomes 900, 700, 600, 500, 300. A tie ranks above the stored
	/// score, and a missing key reads as 0 from GetInt, so a fresh table fills from the top.
	/// </summary>
	private void UpdateHighScores(){
		if(score >= PlayerPrefs.GetInt("HighScore1"))
		{
			// Copies run from the bottom slot upward so each value is read before it is
			// overwritten.
			PlayerPrefs.SetInt("HighScore5", PlayerPrefs.GetInt("HighScore4"));
			PlayerPrefs.SetString("Date5", PlayerPrefs.GetString("Date4"));
			
			PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
			PlayerPrefs.SetString("Date4", PlayerPrefs.GetString("Date3"));
			
			PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("HighScore2"));
			PlayerPrefs.SetString("Date3", PlayerPrefs.GetString("Date2"));
			
			PlayerPrefs.SetInt("HighScore2", PlayerPrefs.GetInt("HighScore1"));
			PlayerPrefs.SetString("Date2", PlayerPrefs.GetString("Date1"));
			
			PlayerPrefs.SetInt("HighScore1", score);
			PlayerPrefs.SetString("Date1", System.DateTime.Now.ToString("yyyy/MM/dd"));
		}
		else if (score >= PlayerPrefs.GetInt("HighScore2"))
		{
			PlayerPrefs.SetInt("HighScore5", PlayerPrefs.GetInt("HighScore4"));
			PlayerPrefs.SetString("Date5", PlayerPrefs.GetString("Date4"));		
			
			PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
			PlayerPrefs.SetString("Date4", PlayerPrefs.GetString("Date3"));
			
			PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("HighScore2"));
			PlayerPrefs.SetString("Date3", PlayerPrefs.GetString("Date2"));
			
			PlayerPrefs.SetInt("HighScore2", score);
			PlayerPrefs.SetString("Date2", System.DateTime.Now.ToString("yyyy/MM/dd"));
		}
		else if (score >= PlayerPrefs.GetInt("HighScore3"))
		{
			PlayerPrefs.SetInt("HighScore5", PlayerPrefs.GetInt("HighScore4"));
			PlayerPrefs.SetString("Date5", PlayerPrefs.GetString("Date4"));
			
			PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
			PlayerPrefs.SetString("Date4", PlayerPrefs.GetString("Date3"));
			
			PlayerPrefs.SetInt("HighScore3", score);
			PlayerPrefs.SetString("Date3", System.DateTime.Now.ToString("yyyy/MM/dd"));
		}
		else if (score >= PlayerPrefs.GetInt("HighScore4"))
		{
			PlayerPrefs.SetInt("HighScore5", PlayerPrefs.GetInt("HighScore4"));
			PlayerPrefs.SetString("Date5", PlayerPrefs.GetString("Date4"));
			
			PlayerPrefs.SetInt("HighScore4", score);
			PlayerPrefs.SetString("Date4", System.DateTime.Now.ToString("yyyy/MM/dd"));
		}
		else if (score >= PlayerPrefs.GetInt("HighScore5"))
		{
			PlayerPrefs.SetInt("HighScore5", score);
			PlayerPrefs.SetString("Date5", System.DateTime.Now.ToString("yyyy/MM/dd"));
		}
		Debug.Log(PlayerPrefs.GetInt("HighScore1").ToString());
	}
}
