using UnityEngine;

/// <summary>
/// The player's component. V is the player's velocity, from how far it moved in the last frame.
/// </summary>
public class PlayerUpdate : MonoBehaviour
{
    public static PlayerUpdate Instance { get; set; }

    // The check point where the player last started.
    public CheckPoint CheckPoint { get; set; }
    public Vector2 V { get; private set; }

    Vector2 lastPos;

    void Awake()
    {
        Instance = this;
        lastPos = transform.position;
    }

    void Update()
    {
        Vector2 pos = transform.position;
        V = (pos - lastPos) / Time.deltaTime;
        lastPos = pos;
    }
}
