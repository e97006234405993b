/*
 * On Awake, applies the serialized camera position and scale to this object's PolygonTable when
 * forced is set, or when the screen ratio is at most 1.45, as with 4:3 at 1.33.
 */
using UnityEngine;

public class iOSPadCamera : MonoBehaviour {
	[SerializeField] Vector2 cameraPos;
	[SerializeField] bool forced;
	[SerializeField] float v=1;
	// Use this for initialization
	void Awake () {
		if (forced) {
			var p = transform.GetComponent<PolygonTable> ();
			p.setCameraPos (cameraPos);
			p.CameraScaleZ = v;
			return;
		}

		if ((float)Screen.currentResolution.width / Screen.currentResolution.height <= 1.45f) {
			var polygonTable = transform.GetComponent<PolygonTable> ();
			if (polygonTable != null) {
				polygonTable.setCameraPos (cameraPos);	
				polygonTable.CameraScaleZ = v;
			}
		}
	}

}
