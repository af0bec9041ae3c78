/*
 * Builds a level section from serialized placement data. Each PseudoObject names a prefab by index
 * and gives a local transform. LoadAll instantiates terrain, misc items, the entry and the spawner
 * as children of this object, then sets IsReady. Register adds the section to SectionManager's
 * queue, which SectionSpawner uses to retire the oldest section.
 */
using UnityEngine;

public class SectionBuilder : MonoBehaviour
{
    [SerializeField] private int terrainPrefabCount;
    [SerializeField] private GameObject[] terrainPrefabs;

    [SerializeField] private PseudoObject[] pseudoTerrain;
    [SerializeField] private int terrainCount;
    [SerializeField] private GameObject[] realTerrain;

    [SerializeField] private int miscPrefabCount;
    [SerializeField] private GameObject[] miscPrefabs;

    [SerializeField] private PseudoObject[] pseudoMisc;
    [SerializeField] private int miscCount;
    [SerializeField] private GameObject[] realMisc;

    [SerializeField] private GameObject entryPrefab;
    [SerializeField] private PseudoObject pseudoEntry;
    [SerializeField] private GameObject realEntry;

    [SerializeField] private GameObject spawnerPrefab;
    [SerializeField] private PseudoObject pseudoSpawner;
    [SerializeField] private GameObject realSpawner;

    [SerializeField] private bool debug;

    public bool IsReady { get; private set; }

    // Use this for initialization
    private void Start()
    {
        // With debug set, a section placed directly in a scene builds itself; sections created by
        // SectionSpawner are built by that spawner.
        if (debug)
        {
            LoadAll();
        }
    }

    public void LoadAll()
    {
        // The arrays are sized to match the placement lists, so slot i holds the copy made from
        // record i.
        realTerrain = new GameObject[pseudoTerrain.Length];
        realMisc = new GameObject[pseudoMisc.Length];

        Load(pseudoTerrain, realTerrain, terrainPrefabs);
        Load(pseudoMisc, realMisc, miscPrefabs);

        Load(pseudoEntry, ref realEntry, entryPrefab);
        Load(pseudoSpawner, ref realSpawner, spawnerPrefab);

        IsReady = true;
    }


    public void Register()
    {
        // The queued order is what lets SectionSpawner find and remove the oldest live section.
        SectionManager.Instance.SectionQueue.Enqueue(gameObject);
    }

    private void Load(PseudoObject[] pseudoObjects, GameObject[] realObjects, GameObject[] prefabs)
    {
        for (var ind = 0; ind < pseudoObjects.Length; ind++)
        {
            var pseudoObject = pseudoObjects[ind];
            var prefabInd = pseudoObject.prefabIndex;

            // Each record's prefabIndex selects from the given prefab array; an index outside it
            // throws.
            Load(pseudoObject, ref realObjects[ind], prefabs[prefabInd]);
        }
    }

    /// <summary>
    /// The new instance is written back to the caller's array slot or field.
    /// </summary>
    private void Load(PseudoObject pseudoObject, ref GameObject realObject, GameObject prefab)
    {
        var pos = pseudoObject.position;
        var rot = pseudoObject.rotation;
        var scale = pseudoObject.scale;
        // Instantiating under this transform makes the stored values local coordinates, so the
        // finished section can later be moved as a whole.
        realObject = Instantiate(prefab, transform);
        realObject.transform.localPosition = pos;
        realObject.transform.localRotation = rot;
        realObject.transform.localScale = scale;
    }
}
