/*
 * Displays a frame rate in debug builds: Update counts frames and, once at least half a second of
 * real time has passed, divides the count by that time and restarts the count; OnGUI labels the
 * result at the top-left.
 */
using UnityEngine;
using System.Diagnostics;
using Debug=UnityEngine.Debug;
public class FPSChecker : MonoBehaviour {
	int mFrameCount;
	float mPrevTime;
	GUIStyle style = new GUIStyle();
	private float FPS { get; set; }

	Vector2 p = Vector2.zero;
	// Use this for initialization
	void Start () {
		if (!Debug.isDebugBuild) {
			this.transform.gameObject.SetActive (false);
			return;
		}
		style.fontSize = 20;
		style.normal.textColor = Color.white;
		mFrameCount = 0;
		mPrevTime = 0f;
		speedCheck ();
	}
	
	// Update is called once per frame
	void Update () {
		mFrameCount++;
		float t = Time.realtimeSinceStartup - mPrevTime;

		if ( t >= 0.5f ) {
			FPS = mFrameCount / t;
			mFrameCount = 0;
			mPrevTime = Time.realtimeSinceStartup;
		}		

	}

	public string getFPS(){
		// Truncates to one decimal: 59.87 becomes 598 after scaling and the int cast, then 59.8.
		return ( (int)(FPS * 10) / 10f ).ToString ();
	}

	void OnGUI() {
		GUI.Label( new Rect( 0f, 0f, 100f, 20f ), getFPS() + " fps", style);
	}

	void speedCheck(){
		Stopwatch sw = new Stopwatch ();
	}
}
