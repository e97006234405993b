using UnityEngine;

/// <summary>
/// The boss's component. battleStart starts its fight: the boss's object becomes active.
/// </summary>
public class BossBase : MonoBehaviour
{
    public void battleStart()
    {
        gameObject.SetActive(true);
    }
}
