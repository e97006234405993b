using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean stand-in world, a fresh save folder and none of the game's
// singletons, with the default keys.
public abstract class World : IDisposable
{
    protected World()
    {
        Host.Reset();
        // A new Guid gives each test its own folder, so no save file carries over between tests.
        Host.DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        NewRun();
    }

    public void Dispose()
    {
        if (Directory.Exists(Host.DataPath))
        {
            Directory.Delete(Host.DataPath, true);
        }
    }

    // Drops the game's singletons, as a new start of the program does.
    protected static void NewRun()
    {
        foreach (Type t in typeof(MySceneManager).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // A static field whose type is its own declaring type is treated as a singleton
                // instance; constants and readonly fields are skipped.
                if (f.FieldType == t && !f.IsLiteral && !f.IsInitOnly)
                {
                    f.SetValue(null, null);
                }
            }
        }
        // After the reset, the default key setup is restored so that every test starts with the
        // same keys.
        KeyConfigManager.init();
    }

    protected static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "savedata.json"); }
    }

    protected static string[] Scenes()
    {
        return Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();
    }

    protected static void Scene(string name, Action build)
    {
        Host.AddScene(name, build);
        Host.LoadScene(name);
    }

    protected static T Make<T>(params Type[] more) where T : Component
    {
        // The object is named after T and created with T already attached; the extra component
        // types are added after it.
        var g = new GameObject(typeof(T).Name, typeof(T));
        foreach (Type t in more)
        {
            g.AddComponent(t);
        }
        return g.GetComponent<T>();
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Frame();
        }
    }

    protected static void Press(KeyCode key, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            // Each press is followed by its own frame, so repeated presses land in separate
            // frames.
            Host.Press(key);
            Host.Frame();
        }
    }
}
