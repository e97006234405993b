using UnityEngine;
using UnityEngine.UI;

public class DebugValue : MonoBehaviour
{
    [SerializeField] Text text;
    // Update is called once per frame
    void Update()
    {
        // Shows only the horizontal component of the player's velocity, refreshed every frame.
        text.text = "" + PlayerUpdate.Instance.V.x;
    }
}
