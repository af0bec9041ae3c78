/*
 * Lists the section prefabs grouped as Center, Down and Up for SectionSpawner's random choice;
 * each list must have at least one entry.
 */
using UnityEngine;

public class SectionTemplates : MonoBehaviour
{
    public GameObject[] Center;
    public GameObject[] Down;
    public GameObject[] Up;
}
