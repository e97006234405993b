using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades a full-screen image between clear and a colour.
/// </summary>
public class ScreenFadeManager : MonoBehaviour
{
    public static ScreenFadeManager Instance { get; set; }

    [SerializeField] Image image = null;

    void Awake()
    {
        Instance = this;
    }

    // Fades from clear to the colour over time seconds, then calls callback.
    public void startFade(Color color, float time, System.Action callback)
    {
        StartCoroutine(fade(Color.clear, color, time, callback));
    }

    // Fades back to clear over time seconds, then calls callback when it is not null.
    public void endFade(float time, System.Action callback)
    {
        StartCoroutine(fade(image.color, Color.clear, time, callback));
    }

    IEnumerator fade(Color from, Color to, float time, System.Action callback)
    {
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            image.color = Color.Lerp(from, to, t / time);
            yield return null;
        }
        image.color = to;
        if (callback != null)
        {
            callback();
        }
    }
}
