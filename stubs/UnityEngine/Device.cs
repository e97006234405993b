// Stand-in for Unity's device and player classes (Application, Screen, Time, Input, Debug, GUI)
// and for UnityEngine.UI, Events, EventSystems and SceneManagement. What the device and the user
// give is the host's to set, in Host.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // The languages the host tells apart; any other is Unknown.
    public enum SystemLanguage
    {
        English,
        French,
        Japanese,
        Unknown,
    }

    public enum KeyCode
    {
        Return,
        Escape,
        T,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        public static SystemLanguage systemLanguage
        {
            get { return Host.Language; }
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Host.DataPath);
                return Host.DataPath;
            }
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        // The device's screen.
        public static Resolution currentResolution
        {
            get { return Host.ScreenResolution; }
        }

        // The game's window.
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        // True in the frame in which the host pressed the key.
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return Host.DebugBuild; }
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
        }

        public int fontSize { get; set; }
        public GUIStyleState normal { get; private set; }
    }

    // A renderer stand-in: labels are kept in Host.Labels for the frame.
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.Labels.Add(new KeyValuePair<Rect, string>(position, text));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public Text()
        {
            color = Color.white;
        }

        public string text { get; set; }
        public Font font { get; set; }
        public Color color { get; set; }
    }

    public class Image : Behaviour
    {
        public Image()
        {
            color = Color.white;
        }

        public Color color { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0, T1>
    {
        UnityAction<T0, T1> calls;

        public void AddListener(UnityAction<T0, T1> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            if (calls != null)
            {
                calls(arg0, arg1);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public class PointerEventData
    {
        // The pointer's screen point.
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are always added to the loaded ones.
    public enum LoadSceneMode
    {
        Additive,
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCount
        {
            get { return Host.scenes.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene { name = Host.scenes[index] };
        }

        // Built from the contents the host registered under the name, at the next frame.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Host.Queue(sceneName);
        }

        // Destroys what the scene built.
        public static bool UnloadScene(string sceneName)
        {
            return Host.Unload(sceneName);
        }
    }
}
