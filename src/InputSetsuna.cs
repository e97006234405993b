using UnityEngine;

/// <summary>
/// Reads the directions from the keys that KeyConfigManager assigns.
/// </summary>
public class InputSetsuna : MonoBehaviour
{
    public enum Direction
    {
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }

    // True in the frame in which the direction's key goes down.
    public bool getKey(Direction d)
    {
        return Input.GetKeyDown(KeyConfigManager.directionKeys[d]);
    }
}
