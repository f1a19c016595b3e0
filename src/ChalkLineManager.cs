using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// While the pointer is held and moves, chalk pieces are placed along its path, PIECE_SPACE
/// apart, and flg_drawline tells that the coming release ends a drawing.
/// </summary>
public class ChalkLineManager : MonoBehaviour
{
	private const float PIECE_SPACE = 0.5f;

	public static bool flg_drawline = false;
	public GameObject chalk;
	public Camera camera;
	List<GameObject> chalk_list = new List<GameObject>();
	Vector3 old_position;

	// Update is called once per frame
	void Update()
	{
		Vector3 pos = camera.ScreenPointToRay( Input.mousePosition ).origin;
		pos.z = chalk.transform.position.z;
		if (Input.GetMouseButtonDown( 0 )) {
			// A new press starts a new line, so its release is a tap unless the pointer moves.
			flg_drawline = false;
			old_position = pos;
		}
		if (Input.GetMouseButton( 0 ) && pos != old_position) {
			float length = (pos - old_position).magnitude;
			Vector3 step = (pos - old_position) * (PIECE_SPACE / length);
			while (length >= PIECE_SPACE) {
				old_position += step;
				chalk_list.Add( (GameObject)Instantiate( chalk, old_position, Quaternion.identity ) );
				length -= PIECE_SPACE;
			}
			flg_drawline = true;
		}
	}

	public void ChalkAllDelete()
	{
		foreach (GameObject piece in chalk_list) {
			Destroy( piece );
		}
		chalk_list.Clear();
	}
}
