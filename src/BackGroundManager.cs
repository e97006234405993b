using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The background scene's component. It holds one background per TYPE and shows one of them.
/// </summary>
public class BackGroundManager : MonoBehaviour {
	public static BackGroundManager Instance{ get; set; }

	/// <summary>
	/// One background per world, named and ordered as WorldObject.World's members.
	/// </summary>
	public enum TYPE{
		Center,
		Red,
		Yellow,
		Green,
		Sky,
		Blue,
		Purple,
		Black,
		RoadToEnd,
		SpeedRunRoom,
		DebugArea,
	};

	// Indexed by TYPE, set in the scene.
	[SerializeField] Image[] backs;

	public TYPE nowBack{ get; private set; }

	void Awake () {
		Instance = this;
	}

	// Shows the type's background and hides the others.
	public void changeBack(TYPE type){
		for (int i = 0; i < backs.Length; i++) {
			backs [i].gameObject.SetActive (i == (int)type);
		}
		nowBack = type;
	}

	/// <summary>
	/// Changes to the world's background and fades it in at speed (alpha per second), then calls
	/// callback when it is not null.
	/// </summary>
	public void worldUpdate(System.Action callback, float speed, WorldObject.World world){
		changeBack ((TYPE)System.Enum.Parse (typeof(TYPE), world.ToString ()));
		StartCoroutine (fadeIn (backs [(int)nowBack], speed, callback));
	}

	IEnumerator fadeIn(Image back, float speed, System.Action callback){
		Color c = back.color;
		for (c.a = 0f; c.a < 1f; c.a += speed * Time.deltaTime) {
			back.color = c;
			yield return null;
		}
		c.a = 1f;
		back.color = c;
		if (callback != null) {
			callback ();
		}
	}
}
