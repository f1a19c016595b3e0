using UnityEngine;

/// <summary>
/// Each Human keeps its own vec_x, and Start resets it.
/// </summary>
public class Human : MonoBehaviour
{
	float vec_x = -0.7f;
	public tk2dSprite human;
	Vector3 pos_base;

	// Use this for initialization
	void Start()
	{
		vec_x = -0.7f;
		pos_base = human.transform.position;
		// Turn points are 2 to the right of the start and 28 to its left.
		pos_base.x += 2;
	}

	void FixedUpdate()
	{
		Vector3 pos = human.transform.position;
		// On passing either end, the figure reverses and turns around to face the other way.
		if(pos_base.x < pos.x || pos.x < pos_base.x - 30){
			vec_x *= -1;
			human.transform.Rotate(0,180,0);
		}
		pos.x += vec_x;
		human.gameObject.transform.position = pos;
	}
}
