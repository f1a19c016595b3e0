/*
 * Scales two gauge bars along x from points in the range 0..1. The sub bar shows the points left
 * after a pending cost set by SetCostPoint.
 */
using UnityEngine;

public class LineGauge : MonoBehaviour
{
	public tk2dSprite gauge;
	public tk2dSprite gauge_sub;
	float CostPoint;
	float heal_time;
	float MaxPoint = 1.0f;
	public float Point = 1;
	public float PointSub = 1;
	Vector3 BasePosition = Vector3.zero;
	Vector3 Position = Vector3.zero;

	// Use this for initialization
	void Start ()
	{
		BasePosition = Position = gameObject.transform.position;
	}
	
	void FixedUpdate ()
	{
		gauge.gameObject.transform.localScale = new Vector3( Point, 1.0f, 1.0f );
		gauge_sub.gameObject.transform.localScale = new Vector3( PointSub - CostPoint, 1.0f, 1.0f );
	}

	public void SetCostPoint( float point ){
		CostPoint = point;
	}

	/// <summary>
	/// A negative result means the cost is more than what is left.
	/// </summary>
	public float CheckPoint( float point ){
		return PointSub - point;
	}

	public float CheckGauge( float point ){
		return Point - point;
	}

	public float PlusPoint( float plus_point ){
		float ret = 0;

		Point += plus_point;
		if(Point > MaxPoint){
			Point = MaxPoint;
		}
		// Overshoot below zero is returned: Point 0.3 plus -0.5 becomes 0 and returns -0.2.
		if(Point < 0){
			ret = Point;
			Point = 0;
		}
		PointSub = Point;
		return ret;
	}
}
