using UnityEngine;

/// <summary>
/// The first loading scene's component. run does the first loading, which fills
/// PrefabCacheManager's cache, and then calls the callback.
/// </summary>
public class FirstLoadManager : MonoBehaviour {
	public static FirstLoadManager Instance{ get; set; }

	void Awake () {
		Instance = this;
	}

	public void run(System.Action callback){
		PrefabCacheManager.Instance.getFont ();
		callback ();
	}
}
