/*
 * Starts the boss fight when a Player-layer collider enters this trigger, then disables the
 * trigger so it fires once until Init turns it back on.
 */
using UnityEngine;

public class BossLauncher : MonoBehaviour
{
    [SerializeField] BossBase bossObject = null;

    float[] rectR;
    [SerializeField] Collider2D launcherColl = null;

    public void Init()
    {
        launcherColl.enabled = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            bossObject.battleStart();
            launcherColl.enabled = false;
        }
    }
}
