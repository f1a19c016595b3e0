using UnityEngine;

/// <summary>
/// Cubic curve from p0 to p3. p1 and p2 are the handles of p0 and p3, given relative to them,
/// so zero handles make a straight path that starts and ends slowly.
/// </summary>
public class Bezier
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;

	public Bezier( Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3 )
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	// t runs from 0 at p0 to 1 at p3.
	public Vector3 GetPointAtTime( float t )
	{
		float u = 1 - t;
		return p0 * (u * u * u) + (p0 + p1) * (3 * u * u * t) + (p3 + p2) * (3 * u * t * t) + p3 * (t * t * t);
	}
}
