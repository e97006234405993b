/*
 * Registers each scene under its name with MySceneManager and hides its content root until it is
 * asked to show. init activates this scene: each registered scene that is neither this one nor
 * listed in useScene is released according to its cache policy. Any useScene entries not yet
 * loaded are loaded additively and waited for. Then the used scenes and this one are switched on.
 */
using UnityEngine;
using System.Collections;
using SceneManager=UnityEngine.SceneManagement.SceneManager;
public class SceneNode : MonoBehaviour {
	[SerializeField] GameObject	switchObject;
	[SerializeField] string thisSceneName;
	[SerializeField] string[] useScene;

    public enum SceneCache
    {
        Save,
        Unload,
        Always,
    };
    [SerializeField] private SceneCache sceneCache = SceneCache.Unload;

    void Awake(){
        // The first registration wins; a node with a duplicate name leaves the earlier entry in
        // place.
        if (!MySceneManager.Instance.loadedSceneList.ContainsKey(thisSceneName))
        {
            MySceneManager.Instance.loadedSceneList.Add(thisSceneName, this);
        }
        switchObject.SetActive (false);
    }

    public void init(){
        StartCoroutine (initRun ());
    }

    IEnumerator initRun(){
        var loadScenes = MySceneManager.Instance.loadedSceneList;
        // The keys are copied first because unLoad can remove entries, which would break
        // enumeration of the live dictionary.
        var keys=new string[loadScenes.Keys.Count];
        loadScenes.Keys.CopyTo(keys, 0);
        foreach (var t in keys) 
        {
            bool cacheFlag = t == thisSceneName;
            foreach( var useS in useScene )
            {
                if (t == useS||t==thisSceneName)
                {
                    cacheFlag = true;
                    break;
                }
            }
            if (!cacheFlag)
            {
                loadScenes[t].unLoad();
            }
        }
        foreach (var use in useScene) {
			if (!loadScenes.ContainsKey (use)) {
                var async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(use, UnityEngine.SceneManagement.LoadSceneMode.Additive);
                while(!async.isDone)
                {
                    yield return null;
                }
                // This relies on the newly loaded scene's SceneNode having registered itself under
                // the same name during its Awake; otherwise the lookup throws.
                loadScenes [use].inActive ();
			} else {
				loadScenes [use].inActive ();
			}
        }
        inActive ();
	}

    public void inActive(){
        switchObject.SetActive (true);
    }

	public void unLoad(){
		// Save only hides the content, Unload drops the registry entry and unloads the scene, and
		// Always keeps it as it is.
		if (sceneCache == SceneCache.Save) {
			switchObject.SetActive (false);
		} else if (sceneCache == SceneCache.Unload) {
            MySceneManager.Instance.loadedSceneList.Remove(thisSceneName);
            UnityEngine.SceneManagement.SceneManager.UnloadScene(thisSceneName);
		}
	}

    public bool nowActive(){
        return switchObject.activeSelf;
    }
}
