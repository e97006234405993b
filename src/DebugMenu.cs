/*
 * Runs a debug menu whose rows pick a check point, a world, a background and a world whose cleared
 * flag to toggle, and also open a sound test or the debug area. init seeds the check point, world
 * and background from the running game. up steps the highlighted row's value with left and right,
 * clamping at both ends instead of wrapping. choosed acts on the selected row: a check point or
 * world pick fades to black, changes world and closes the menu, which also closes the pause menu
 * and unloads the debug scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugMenu : MenuManagerBase
{
    /// <summary>
    /// Polled in up for left and right presses on the highlighted row.
    /// </summary>
    [SerializeField] InputSetsuna setsuna = null;
    [SerializeField] Text checkText = null;
    [SerializeField] Text backText = null;
    [SerializeField] Text worldText = null;
    [SerializeField] Text clearText = null;
    /// <summary>
    /// Pushed onto MenuManager when the sound test row is chosen; this menu stays registered
    /// beneath it.
    /// </summary>
    [SerializeField] MenuManagerBase sound_menu = null;

    /// <summary>
    /// Check point index handed to changeWorld; up keeps it within 0 to 30.
    /// </summary>
    private int checkID = 0;
    /// <summary>
    /// worldCnt, backCnt and clearCnt are enum indices, cast back to their enums whenever they are
    /// shown or used.
    /// </summary>
    private int worldCnt = 0;
    private int backCnt = 0;
    private int clearCnt = 0;

    /// <summary>
    /// Row order: each value is compared with getNowIndex, so the order must match the rows as laid
    /// out in the menu.
    /// </summary>
    private enum Menus
    {
        TO_CHECK_POINT,
        TO_OTHER_WORLD,
        TO_CLEAR,
        TO_BACKGROUND,
        TO_SOUNDTEST,
        TO_DEBUG_ROOM,
    }

    public override void init()
    {
        base.init();
        MenuManager.Instance.addMenu(this);

        setCheck(PlayerUpdate.Instance.CheckPoint.getID());
        setWorld(InterfaceManager.Instance.nowWorld);
        // Stored as an int so up can step it and cast it back to BackGroundManager.TYPE.
        backCnt = (int)BackGroundManager.Instance.nowBack;
        backText.text = ((BackGroundManager.TYPE)backCnt).ToString();
    }

    public override void up()
    {
        base.up();

        // Only the highlighted row reacts to left and right; TO_SOUNDTEST and TO_DEBUG_ROOM carry
        // no value to step.
        if (getNowIndex() == (int)Menus.TO_CHECK_POINT)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                checkID++;
                // At 30, RIGHT makes 31, which is pulled back to 30, so the label stays at 30.
                if (checkID >= 30)
                {
                    checkID = 30;
                }
                setCheck(checkID);
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                checkID--;
                if (checkID < 0)
                {
                    checkID = 0;
                }
                setCheck(checkID);
            }
        }
        else if (getNowIndex() == (int)Menus.TO_OTHER_WORLD)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                worldCnt++;
                // The upper bound is one less than the number of World names; at the last world
                // RIGHT leaves the choice unchanged.
                if (worldCnt >= System.Enum.GetNames(typeof(WorldObject.World)).Length)
                {
                    worldCnt = System.Enum.GetNames(typeof(WorldObject.World)).Length - 1;
                }
                setWorld((WorldObject.World)worldCnt);
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                worldCnt--;
                if (worldCnt < 0)
                {
                    worldCnt = 0;
                }
                setWorld((WorldObject.World)worldCnt);
            }
        }
        else if (getNowIndex() == (int)Menus.TO_BACKGROUND)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                backCnt++;
                if (backCnt >= System.Enum.GetNames(typeof(BackGroundManager.TYPE)).Length)
                {
                    backCnt = System.Enum.GetNames(typeof(BackGroundManager.TYPE)).Length - 1;
                }
                backText.text = ((BackGroundManager.TYPE)backCnt).ToString();
                // The background is applied at once, whereas a world choice waits until the row is
                // chosen.
                BackGroundManager.Instance.changeBack((BackGroundManager.TYPE)backCnt);
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                backCnt--;
                if (backCnt < 0)
                {
                    backCnt = 0;
                }
                backText.text = ((BackGroundManager.TYPE)backCnt).ToString();
                BackGroundManager.Instance.changeBack((BackGroundManager.TYPE)backCnt);
            }
        }
        else if (getNowIndex() == (int)Menus.TO_CLEAR)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                clearCnt++;
                if (clearCnt >= System.Enum.GetNames(typeof(WorldObject.World)).Length)
                {
                    clearCnt = System.Enum.GetNames(typeof(WorldObject.World)).Length - 1;
                }
                clearText.text = ((WorldObject.World)clearCnt).ToString();
                // The colour mirrors the saved flag: yellow for a cleared world, white otherwise.
                clearText.color = SaveDataManager.Instance.getWorld((WorldObject.World)clearCnt).worldCleared ? Color.yellow : Color.white;
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                clearCnt--;
                if (clearCnt < 0)
                {
                    clearCnt = 0;
                }
                clearText.text = ((WorldObject.World)clearCnt).ToString();
                clearText.color = SaveDataManager.Instance.getWorld((WorldObject.World)clearCnt).worldCleared ? Color.yellow : Color.white;
            }
        }
    }

    public override void choosed(int no)
    {
        base.choosed(no);

        switch (no)
        {
            // Both rows fall through to the same world change, at the check point checkID.
            case((int)Menus.TO_CHECK_POINT):
            case ((int)Menus.TO_OTHER_WORLD):
                // cansel runs once the fade to black is complete, after changeWorld is started;
                // fading back in is left to the world-change callback.
                ScreenFadeManager.Instance.startFade(Color.black, 0.5f, () => {
                    MainScStart.Instance.changeWorld((WorldObject.World)worldCnt, checkID, () => {
                        ScreenFadeManager.Instance.endFade(0.5f, null);
                    });
                    cansel();
                });
                break;
            case ((int)Menus.TO_CLEAR):
                // If b is true the flag becomes false and the label turns white; if false, it
                // becomes true and turns yellow.
                bool b = SaveDataManager.Instance.getWorld((WorldObject.World)clearCnt).worldCleared;
                SaveDataManager.Instance.getWorld((WorldObject.World)clearCnt).worldCleared = !b;
                // Saved at once, so the toggled flag persists without any further step.
                SaveDataManager.Instance.save();
                clearText.color = b ? Color.white : Color.yellow;
                break;
            case ((int)Menus.TO_SOUNDTEST):
                MenuManager.Instance.addMenu(sound_menu);
                break;

            case ((int)Menus.TO_DEBUG_ROOM):
                ScreenFadeManager.Instance.startFade(Color.black, 0.5f, () => {
                    // The fade ends inside the world-change callback, as on the rows above.
                    MainScStart.Instance.changeWorld(WorldObject.World.DebugArea, 0, () => {
                        ScreenFadeManager.Instance.endFade(0.5f, null);
                    });
                    cansel();
                });
                break;

        }
    }

    void setWorld(WorldObject.World w)
    {
        // Keeps worldCnt in step with the label, so later stepping starts from the world shown.
        worldCnt = (int)w;
        worldText.text = w.ToString();
    }

    void setCheck(int i)
    {
        checkID = i;
        checkText.text = checkID.ToString();
    }

    public override void cansel()
    {
        base.cansel();
        // Closing the debug menu also closes the pause menu and unloads the scene named
        // DebugScene.
        PauseMenuManagerPC.Instance.cansel();
        SceneManager.UnloadScene("DebugScene");
    }
}
