/*
 * Trigger at the entrance of a section. When the Player passes, it tells the sibling spawner to
 * add the next section, disables itself so it fires once, and counts a cleared section. For the
 * first section after the spawn area it also starts the level timer through SectionManager.
 */
using UnityEngine;

public class SectionEntry : MonoBehaviour
{
    private SectionSpawner _spawner;

    // Use this for initialization
    private void Start()
    {
        // The spawner is found among this section's children, so the entry and its spawner must
        // share a parent.
        _spawner = transform.parent.GetComponentInChildren<SectionSpawner>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            _spawner.SpawnNewPlatform();
            gameObject.SetActive(false);
            ScoreKeeper.Instance.SectionsCompleted++;
            
          
            if (AfterSpawn)
            {
                SectionManager.Instance.ExitedSpawn();
            }
        }
    }

    public bool AfterSpawn = false;
}
