using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the open menus. Only the top one gets up each frame, so one key press acts on one menu.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance { get; set; }

    List<MenuManagerBase> menus = new List<MenuManagerBase>();

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (menus.Count > 0)
        {
            menus[menus.Count - 1].up();
        }
    }

    /// <summary>
    /// Puts the menu on top and opens it. A menu that calls this from its own init is already open
    /// and is not opened again.
    /// </summary>
    public void addMenu(MenuManagerBase menu)
    {
        menus.Add(menu);
        if (!menu.isOpen)
        {
            menu.init();
        }
    }

    public void removeMenu(MenuManagerBase menu)
    {
        menus.Remove(menu);
    }
}
