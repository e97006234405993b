// Starts the game as Unity's player would: builds the first scene, registers the contents of the
// scenes that start-up loads, runs frames until they are loaded and prints what the game holds.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Program
{
    static void Main()
    {
        Start();
        var scenes = new List<string>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            scenes.Add(SceneManager.GetSceneAt(i).name);
        }
        Console.WriteLine("language:   " + LanguageManager.Instance.getLanguage());
        Console.WriteLine("background: " + BackGroundManager.Instance.nowBack);
        Console.WriteLine("UI.title_menu1: " + LanguageManager.Instance.getText(LanguageManager.UI.title_menu1));
        Console.WriteLine("scenes:     " + string.Join(", ", scenes));
        Console.WriteLine("save data:  " + Path.Combine(Application.persistentDataPath, "savedata.json"));
    }

    // The host's part: the scenes' contents, the first scene, and frames until start-up is done.
    public static void Start()
    {
        Host.AddScene("MainScene", () => new GameObject("MySceneManager", typeof(MySceneManager)));
        Host.AddScene("BackGroundScene", () =>
        {
            var manager = new GameObject("BackGroundManager", typeof(BackGroundManager));
            var backs = new List<Image>();
            foreach (BackGroundManager.TYPE type in Enum.GetValues(typeof(BackGroundManager.TYPE)))
            {
                backs.Add(new GameObject(type.ToString(), typeof(Image)).GetComponent<Image>());
            }
            Host.Set(manager.GetComponent<BackGroundManager>(), "backs", backs.ToArray());
        });
        Host.AddScene("FirstLoadingScene", () => new GameObject("FirstLoadManager", typeof(FirstLoadManager)));
        foreach (string name in new[] { "TalkScene", "XButtonScene", "TitleScene", "TouchBlockScene" })
        {
            Host.AddScene(name, () => { });
        }

        Host.LoadScene("MainScene");
        for (int i = 0; i < 600 && SceneManager.GetSceneAt(SceneManager.sceneCount - 1).name != "TouchBlockScene"; i++)
        {
            Host.Frame();
        }
    }
}
