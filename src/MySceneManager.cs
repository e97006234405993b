/*
 * Bootstraps the game from its first scene. Awake publishes the instance, creates the registry
 * that SceneNode objects add themselves to, runs initialization and starts a coroutine. The
 * coroutine additively loads the background and first-loading scenes and waits for the loader's
 * callback. It then restores the background of the saved last world, or the sky if there is none,
 * and loads the remaining scenes one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using SceneManager=UnityEngine.SceneManagement.SceneManager;
public class MySceneManager : MonoBehaviour {

	public static MySceneManager Instance{ get; set; }
    public Dictionary<string,SceneNode> loadedSceneList{ get; set; }

    public const bool DEMO_MODE = false;
	// Use this for initialization
	void Awake () {
		Instance = this;
        // The registry must exist before the Awake of any additively loaded scene's SceneNode
        // runs, because each node registers itself here.
        loadedSceneList = new Dictionary<string, SceneNode>();
		InitializeManager.Init ();
		StartCoroutine (initGame());
	}
    IEnumerator initGame(){
        var async = SceneManager.LoadSceneAsync("BackGroundScene",UnityEngine.SceneManagement.LoadSceneMode.Additive);
        while (!async.isDone){
            yield return new WaitForEndOfFrame ();
        }
		bool loaded = false;
		async = SceneManager.LoadSceneAsync("FirstLoadingScene",UnityEngine.SceneManagement.LoadSceneMode.Additive);
		while (!async.isDone) {
			yield return new WaitForEndOfFrame ();
		}
		FirstLoadManager.Instance.run (delegate { loaded = true;});
		while (!loaded) {
			yield return null;
		}
	    var lastworld = SaveDataManager.Instance.getGameData().lastWorld;
	    if (lastworld == null)
	    {
	        BackGroundManager.Instance.changeBack(BackGroundManager.TYPE.Sky);
	    }
	    else
	    {
	        // The stored lastWorld must exactly match a WorldObject.World name, or Enum.Parse
	        // throws.
	        BackGroundManager.Instance.worldUpdate(null, 10f, (WorldObject.World)System.Enum.Parse(typeof(WorldObject.World), lastworld));
	    }
        var loadScenes=new List<string>();

		loadScenes.Add("TalkScene");

		loadScenes.Add("XButtonScene");
        loadScenes.Add("TitleScene");
        loadScenes.Add("TouchBlockScene");
        foreach (var scene in loadScenes.ToArray())
        {
            async = SceneManager.LoadSceneAsync( scene,UnityEngine.SceneManagement.LoadSceneMode.Additive );
            while (!async.isDone)
            {
                yield return new WaitForEndOfFrame ();
            }
        }
    }

	void checkMultipleStart(){
	}
}
