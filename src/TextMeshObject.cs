/*
 * Wraps a tk2dTextMesh that is found on first use. Setting text turns null into an empty string
 * and commits the change.
 */
using UnityEngine;
public class TextMeshObject : MonoBehaviour
{
	protected tk2dTextMesh baseObject;
	public tk2dTextMesh textMesh {	
		get {
			if (null == baseObject){
		    	baseObject = GetComponent<tk2dTextMesh>();
			}
			return baseObject;
		}
	}
	public string text {
		get {
			return textMesh.text;
		}
		set {
			textMesh.text = value + string.Empty;
			textMesh.Commit();
		}
	}
 
	public Color Color {
		get {
			return textMesh.color;
		}
		set {
			textMesh.color = value;
		}
	}
}
