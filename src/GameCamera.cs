/*
 * Eases a 2D camera toward a target position and zoom. The mode setters choose how the target is
 * found: CHASE follows a transform plus an offset, PANORAMA frames the spread of several
 * RectTransforms, and FIX and STOP keep the last target. Each unpaused frame refreshes the target
 * for the active mode. cameraUpdate then moves movingPos and movingScale toward staticPos and
 * staticScale, adds the quake offset and places the camera at z -3.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
	[SerializeField] private Camera mainCamera;
	private Transform targetObj;
	private Vector2 movingPos = Vector2.zero;
	private Vector2 staticPos = Vector2.zero;
	private Vector2 offSet = Vector2.zero;
	[SerializeField] private float baseSize = 1f;
	private float movingScale = 1f;
	private float staticScale = 1f;
	private RectTransform[] panoramaObj;
	private Rect pRect = new Rect();

	private Vector2 quakeForce = Vector2.zero;
	private float quakeTime = 0f;
	private int quakeFrameCounter=0;
	private bool pausing = false;

	public static GameCamera Instance { get; set; }

	void Awake(){
		if (Instance == null) {
			Instance = this;
		}
		CameraSpeed = 1f;	
		baseSize = 2.5f;
	}

	// Use this for initialization
	void Start () {
		PauseManager.Instance.addSingle (inPause);
	}

	private GameCamera.CameraMode cameraMode;
	public enum CameraMode{
		STOP,CHASE,FIX,PANORAMA,
	};

	public float CameraSpeed{ get; set; }
	public Vector2 setPos{ 
		set{ 
			staticPos = value;
			movingPos = value;
		} 
	}
	// Update is called once per frame
	void Update () {
		if (pausing) {
			return;
		}
		switch (cameraMode) {
		case CameraMode.CHASE:
			chaseUpdate ();
			break;
		case CameraMode.PANORAMA:
			panoramaUpdate ();
			break;
		
		}
		cameraUpdate ();     
	}

	void cameraUpdate(){
		// Zoom moves a tenth of the gap per frame, capped at 0.01 times CameraSpeed only when
		// zooming in: a gap of 1 at speed 1 gives 0.1, which is cut to 0.01.
		float scaleInter = (staticScale - movingScale) / 10f;
		if (scaleInter >= 0.01f * CameraSpeed) {
			scaleInter = 0.01f * CameraSpeed;
		}
		movingScale += scaleInter;
		if (movingScale != 0) {
			// A higher scale shrinks the view: scale 1 with baseSize 2.5 gives size 7.5, and scale
			// 2 gives 3.75.
			mainCamera.orthographicSize = 3.0f / movingScale * baseSize;
		}

		// Position moves a tenth of the distance, with the distance capped at 2 times CameraSpeed,
		// so the step is at most 0.2 per frame at speed 1; under 0.01 the camera stays put.
		float inter = Vector2.Distance (movingPos, staticPos);
		if (inter >= 2f * CameraSpeed) {
			inter = 2f * CameraSpeed;
		}
		if (inter >= 0.01f) {
			float rad = Mathf.Atan2 (staticPos.y - movingPos.y, staticPos.x - movingPos.x);
			movingPos.x += Mathf.Cos (rad) * (inter / 10);
			movingPos.y += Mathf.Sin (rad) * (inter / 10);  
		}

		// The counter flips the offset every second frame but subtracts only one deltaTime per
		// flip, so quakeTime drains at about half speed, matching the halving in cameraQuake.
		if (quakeTime > 0f) {
			quakeFrameCounter--;
			if(quakeFrameCounter<=0){
				quakeForce = quakeForce * -1;
				quakeTime -= Time.deltaTime; 
				if (quakeTime < 0f) {
					quakeTime = 0f;
					quakeForce.Set (0, 0);
				}
				quakeFrameCounter=2;
			}

		}
		this.transform.localPosition = (movingPos + quakeForce);

		Vector3 pos = this.transform.position;
		pos.z = -3;
		mainCamera.transform.position = pos;
	}

	void chaseUpdate(){
		staticPos = (Vector2)targetObj.position+ offSet;
	}

	void panoramaUpdate(){
		// pRect is used as min x, min y, max x and max y, seeded from the first element's
		// position.
		pRect.Set (panoramaObj [0].position.x, panoramaObj [0].position.y, panoramaObj [0].position.x, panoramaObj [0].position.y);

		float plusPos = 0f;
		foreach (RectTransform item in panoramaObj) {

			plusPos = item.sizeDelta.x / 2f * 960f * 0.00804f;
			plusPos = 0f;
			if (pRect.x > item.position.x - plusPos) {
				pRect.x = item.position.x - plusPos;
			}
			if (pRect.width < item.position.x + plusPos) {
				pRect.width = item.position.x + plusPos;
			}

			plusPos = item.sizeDelta.y / 2f * 1125f * 0.00804f;
			plusPos = 0f;
			if (pRect.y > item.position.y - plusPos) {
				pRect.y = item.position.y -plusPos;
			}
			if (pRect.height < item.position.y + plusPos) {
				pRect.height = item.position.y +  plusPos;
			}
		}
		staticPos.Set (Mathf.Lerp (pRect.x, pRect.width, 0.5f), Mathf.Lerp (pRect.y, pRect.height, 0.5f));
		// Zoom is 5 over the min-to-max diagonal, so corners 5 units apart give scale 1 and wider
		// spreads zoom out.
		staticScale =5 / Vector2.Distance (pRect.position, pRect.size);
	}

	public void cameraQuake(float force,float time){
		float plusRad = Random.Range (0, 360) * Mathf.Deg2Rad;
		quakeForce.Set (Mathf.Cos (plusRad) * force, Mathf.Sin (plusRad) * force);
		quakeFrameCounter = 0;
		// A non-positive time means a quake lasting a day, which in practice runs until the next
		// cameraQuake call replaces it.
		if (time <= 0f) {
			quakeTime = 60f * 60f * 24f;
		} else {
			quakeTime = time / 2f;
		}
	}

	public void stopCamera(){
		cameraMode = CameraMode.STOP;
	}

	public void setChaseCamera(Transform t, Vector2 in_offset){
		if (t == null) {
			return;
		}
		offSet = in_offset;
		targetObj = t;
		cameraMode = CameraMode.CHASE;
	}
	public void setFixCamera(Vector2 p){
		staticPos = p;
		cameraMode = CameraMode.FIX;
	}
	public void setPanoramaMode(RectTransform[] subjects,float scale){
		if (subjects == null) {
			return;
		}
		panoramaObj = subjects;
		cameraMode = CameraMode.PANORAMA;
	}


	public void forceSetPosition(Vector2 pos){
		this.setPos = pos;
		transform.position = pos;
	}

	public Vector2 getCameraStaticPosition(){
		return staticPos;
	}

	public Vector2 getCameraPosition(){
		return movingPos;
	}
	public float getCameraScale(){
		return movingScale;
	}

	public float MoveStaticInter{
		get{ return Vector2.Distance (movingPos, staticPos); }
	}
	public float destinationScale{ set { staticScale = value; } }
	public float setScale{ 
		set{ 
			staticScale=value;
			movingScale= value;
			mainCamera.orthographicSize =3.0f/value* baseSize;
		} 
	}


	public Camera thisCamera{ get { return mainCamera; } }


	public void inPause(bool isPause){
		pausing = isPause;
	}
}
