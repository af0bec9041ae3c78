/*
 * Scene singleton that holds run statistics. Other scripts raise its counters during play, and
 * RecordStats takes a snapshot of time and health from LevelManager and the player.
 */
using UnityEngine;

public class ScoreKeeper : MonoBehaviour
{
    public static ScoreKeeper Instance;

    public int Collisions;
    public float DamageHealed;
    public float DamageTaken;
    public int MaxHealth;
    public int HealthRemaining;
    public int Jumps;
    public int RabbitsDefeated;

    public int PickupsCollected;
    public int PumpsCollected;
    public int ClocksCollected;
    public int ShieldsCollected;

    public int MaxTime;
    public int TimeRemaining;
    public int SectionsCompleted;
    public bool Recorded;

    private void Awake()
    {
        Instance = this;
    }

    public void RecordStats()
    {
        MaxTime = LevelManager.Instance.TimeToComplete;
        TimeRemaining = LevelManager.Instance.CurrentTime;

        // Health is rounded up, so 0.2 HP left is recorded as 1.
        MaxHealth = Mathf.CeilToInt(LevelManager.Instance.Wielie.GetComponent<UnitStats>().HpMax);
        HealthRemaining = Mathf.CeilToInt(LevelManager.Instance.Wielie.GetComponent<UnitStats>().HpCurrent);

        // Marks that a snapshot has been taken.
        Recorded = true;
    }
}
