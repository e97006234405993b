using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The key assignment that InputSetsuna and the menus read.
/// </summary>
public class KeyConfigManager
{
    public static Dictionary<InputSetsuna.Direction, KeyCode> directionKeys;
    public static KeyCode decideKey;
    public static KeyCode canselKey;

    // Sets the default assignment.
    public static void init()
    {
        directionKeys = new Dictionary<InputSetsuna.Direction, KeyCode>();
        directionKeys.Add(InputSetsuna.Direction.UP, KeyCode.UpArrow);
        directionKeys.Add(InputSetsuna.Direction.DOWN, KeyCode.DownArrow);
        directionKeys.Add(InputSetsuna.Direction.LEFT, KeyCode.LeftArrow);
        directionKeys.Add(InputSetsuna.Direction.RIGHT, KeyCode.RightArrow);
        decideKey = KeyCode.Return;
        canselKey = KeyCode.Escape;
    }
}
