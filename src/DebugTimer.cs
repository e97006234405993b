using UnityEngine;

public class DebugTimer : MonoBehaviour {
	GUIStyle style = new GUIStyle ();
	PlayTimeManager.PlayTime p = new PlayTimeManager.PlayTime ();
	int timer = 0;
	int stateNo = 0;
	// Use this for initialization
	void Start () {
		// Switched off entirely outside debug builds.
		if (!Debug.isDebugBuild) {
			this.transform.gameObject.SetActive (false);
			return;
		}
		style.fontSize = 20;
		style.normal.textColor = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.T)) {

			// T toggles counting. Each new start resets to zero, and the count is in frames, not
			// seconds.
			if (stateNo == 0) {
				timer = 0;
				stateNo = 1;
			} else if (stateNo == 1) {
				stateNo = 0;
			}
		}
		if (stateNo == 1) {
			timer++;
		}
	}
	void OnGUI(){
		// Drawn as FPSChecker draws its label, one line below it.
		GUI.Label (new Rect (0f, 20f, 100f, 20f), timer + " frames", style);
	}
}
