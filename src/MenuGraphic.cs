using UnityEngine;

/// <summary>
/// The graphic settings. The saved resolution choice is an index into resolutions.
/// </summary>
public class MenuGraphic
{
    static readonly int[,] resolutions = { { 1280, 720 }, { 1920, 1080 }, { 2560, 1440 } };

    public static void setResolution(int no)
    {
        Screen.SetResolution(resolutions[no, 0], resolutions[no, 1], Screen.fullScreen);
    }
}
