using UnityEngine;
using System.Collections;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

/// <summary>
/// The main scene's component. changeWorld moves the game to a world and one of its check points.
/// </summary>
public class MainScStart : MonoBehaviour
{
    public static MainScStart Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    public void changeWorld(WorldObject.World world, int checkPointID, System.Action callback)
    {
        StartCoroutine(changeWorldRun(world, checkPointID, callback));
    }

    /// <summary>
    /// A world's scene is named after the world, such as "RedScene", and its SceneNode registers
    /// under that name. The world is saved as the last one, which the next start shows.
    /// </summary>
    IEnumerator changeWorldRun(WorldObject.World world, int checkPointID, System.Action callback)
    {
        InterfaceManager.Instance.nowWorld = world;
        SaveDataManager.Instance.getGameData().lastWorld = world.ToString();
        SaveDataManager.Instance.save();

        string sceneName = world.ToString() + "Scene";
        var loadScenes = MySceneManager.Instance.loadedSceneList;
        if (!loadScenes.ContainsKey(sceneName))
        {
            var async = SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            while (!async.isDone)
            {
                yield return null;
            }
        }
        SceneNode node = loadScenes[sceneName];
        node.init();
        BackGroundManager.Instance.worldUpdate(null, 10f, world);

        foreach (CheckPoint c in node.GetComponentsInChildren<CheckPoint>(true))
        {
            if (c.getID() == checkPointID)
            {
                PlayerUpdate.Instance.transform.position = c.transform.position;
                PlayerUpdate.Instance.CheckPoint = c;
            }
        }
        if (callback != null)
        {
            callback();
        }
    }
}
