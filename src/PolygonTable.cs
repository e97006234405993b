using UnityEngine;

/// <summary>
/// A table with the camera that shows it.
/// </summary>
public class PolygonTable : MonoBehaviour {
	[SerializeField] Camera tableCamera;

	// Moves the camera to that x and y, keeping its z.
	public void setCameraPos(Vector2 pos){
		Vector3 p = tableCamera.transform.position;
		tableCamera.transform.position = new Vector3 (pos.x, pos.y, p.z);
	}

	public float CameraScaleZ{
		set{
			Vector3 s = tableCamera.transform.localScale;
			s.z = value;
			tableCamera.transform.localScale = s;
		}
	}
}
