using UnityEngine;

/// <summary>
/// The PC pause menu. Opening it pauses the game, and cansel closes it and resumes.
/// </summary>
public class PauseMenuManagerPC : MenuManagerBase
{
    public static PauseMenuManagerPC Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    public override void init()
    {
        base.init();
        PauseManager.Instance.setPause(true);
    }

    public override void cansel()
    {
        base.cansel();
        PauseManager.Instance.setPause(false);
    }
}
