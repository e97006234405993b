using UnityEngine;

public class RomsRas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 黄色いワールドをクリアしているとき、ロムスを出現させている
        if (!SaveDataManager.Instance.getWorld(WorldObject.World.Yellow).worldCleared)
        {
            // Hidden at start until Yellow is cleared; it is not re-shown if the world is cleared
            // during this scene.
            gameObject.SetActive(false);
        }
    }
}
