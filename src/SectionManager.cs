/*
 * Scene singleton holding the queue of live sections, the starting spawn platform, and the hook
 * that starts the level timer when the player leaves the spawn area.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectionManager : MonoBehaviour
{
    public static SectionManager Instance;

    public Queue<GameObject> SectionQueue;

    public GameObject SpawnPlatform;
    
    // Use this for initialization
    private void Awake()
    {
        // 3 is only the initial capacity; the limit of three sections is kept by SectionSpawner.
        SectionQueue = new Queue<GameObject>(3);
        Instance = this;
    }

    public void ExitedSpawn()
    {
        LevelManager.Instance.StartTimer();
    }
}
