using UnityEngine;

/// <summary>
/// Base of the menus. While a menu is the top one, MenuManager calls its up once a frame: up and
/// down move the cursor over the rows, the decide key chooses the row and the cancel key closes it.
/// </summary>
public class MenuManagerBase : MonoBehaviour
{
    // The number of rows, set in the scene.
    [SerializeField] int rowCount = 1;
    int nowIndex = 0;

    public bool isOpen { get; private set; }

    // Opens the menu with the cursor on its first row.
    public virtual void init()
    {
        nowIndex = 0;
        isOpen = true;
        gameObject.SetActive(true);
    }

    public virtual void up()
    {
        // The cursor wraps at both ends.
        if (Input.GetKeyDown(KeyConfigManager.directionKeys[InputSetsuna.Direction.UP]))
        {
            nowIndex = (nowIndex + rowCount - 1) % rowCount;
            SoundManager.Instance.play(SoundLibrary.SE.cursor);
        }
        if (Input.GetKeyDown(KeyConfigManager.directionKeys[InputSetsuna.Direction.DOWN]))
        {
            nowIndex = (nowIndex + 1) % rowCount;
            SoundManager.Instance.play(SoundLibrary.SE.cursor);
        }

        if (Input.GetKeyDown(KeyConfigManager.decideKey))
        {
            SoundManager.Instance.play(SoundLibrary.SE.ok);
            choosed(nowIndex);
        }
        else if (Input.GetKeyDown(KeyConfigManager.canselKey))
        {
            SoundManager.Instance.play(SoundLibrary.SE.cansel);
            cansel();
        }
    }

    public virtual void choosed(int no)
    {
    }

    // Closes the menu; the one under it gets the keys again.
    public virtual void cansel()
    {
        isOpen = false;
        gameObject.SetActive(false);
        MenuManager.Instance.removeMenu(this);
    }

    public int getNowIndex()
    {
        return nowIndex;
    }
}
