/*
 * Creates the next level section. It picks one of the Up, Center or Down template lists at random,
 * then a random prefab from that list, builds and registers it, and moves it so its entry lines up
 * with this spawner. When three sections are already queued, it removes the spawn platform and the
 * oldest section and blocks the new oldest section's entry with a wall. Each spawner destroys
 * itself after spawning, and the new section's spawner continues the chain when the player reaches
 * that section's entry.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class SectionSpawner : MonoBehaviour
{
    public bool IsSpawn;
    public GameObject WallPrefab;
    private SectionTemplates templates;

    private void Start()
    {
        var go = GameObject.FindGameObjectWithTag("SectionTemplates");

        if (go == null)
        {
            Debug.LogError("Scene is missing a SectionTemplates object!");
        }

        templates = go.GetComponent<SectionTemplates>();

        if (IsSpawn)
        {
            SpawnNewPlatform();
        }
    }

    public void SpawnNewPlatform()
    {
        // The integer Range excludes its maximum, so this yields 0, 1 or 2.
        var number = Random.Range(0, 3);

        GameObject platform = null;

        switch (number)
        {
            case 0:
                platform = Instantiate(templates.Up[Random.Range(0, templates.Up.Length)]);
                break;
            case 1:
                platform = Instantiate(templates.Center[Random.Range(0, templates.Center.Length)]);
                break;
            case 2:
                platform = Instantiate(templates.Down[Random.Range(0, templates.Down.Length)]);
                break;
        }

        if(platform == null)
            return;
        
        

        // The check runs before Register, so with three queued, one is removed and the new one
        // brings the count back to three.
        if (SectionManager.Instance.SectionQueue.Count == 3)
        {
            if (SectionManager.Instance.SpawnPlatform != null)
            {
                Destroy(SectionManager.Instance.SpawnPlatform);
            }
            
            var section = SectionManager.Instance.SectionQueue.Dequeue();
            Destroy(section);

            var newSectionInQueue = SectionManager.Instance.SectionQueue.Peek();

            // Passing true finds the entry even though it was deactivated when the player passed
            // it.
            var oldestEntry = newSectionInQueue.GetComponentInChildren<SectionEntry>(true);
            
            //Instantiate wall prefab
            var wall = Instantiate(WallPrefab,oldestEntry.transform.parent);
            // The wall copies the entry's local transform under the same parent, closing off the
            // way back.
            wall.transform.localPosition = oldestEntry.transform.localPosition;
            wall.transform.localRotation = oldestEntry.transform.localRotation;
            wall.transform.localScale = oldestEntry.transform.localScale;
            wall.name = "WALLOFF";
            
        }

        // While the platform is inactive, the children built by LoadAll are not awakened until it
        // is activated at its final position.
        platform.SetActive(false);

        var builder = platform.GetComponent<SectionBuilder>();
        builder.LoadAll();
        builder.Register();

        var entry = platform.GetComponentInChildren<SectionEntry>(true);
        if (IsSpawn)
        {
            // Only a section spawned from the spawn area marks its entry, so passing that entry
            // starts the timer.
            entry.AfterSpawn = true;
        }
        var targetPosition = entry.transform.position;
        var startingPos = transform.position;
        // Places the root so the entry lands on the spawner; with the entry at (4, 1) while the
        // root is at the origin and the spawner at (10, 0), the root goes to (6, -1).
        var deltaPos = startingPos - targetPosition; //Get relative offset for the new platform to exist at
        platform.transform.position = deltaPos;
        
        platform.SetActive(true);

        Destroy(gameObject); //Kill the spawner to be reborn we also don't want to spawn an infinite
    }
}
