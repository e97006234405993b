using UnityEngine;

/// <summary>
/// A check point of a world's scene, with its id set in the scene.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    [SerializeField] int id = 0;

    public int getID()
    {
        return id;
    }
}
