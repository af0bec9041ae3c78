/*
 * Scene singleton that runs one level. It sets gravity, seeds Random for infinity mode and counts
 * down in whole seconds. Each frame it checks whether the player object, Wielie, has died by
 * leaving the level area or by falling too long. With UseBounds on, leaving the rectangle centered
 * on this object kills at once; otherwise time spent off the floor adds up until it exceeds
 * FallTime. The countdown runs only after StartTimer, and the timer text is refreshed each frame.
 */
using System.Collections;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public Vector2 Bounds;
    public bool UseBounds = true;

    private float currentFallTime;

    public float FallTime;

    public bool InfinityMode;

    public int LevelIndex;

    public int Seed;

    private bool TimerRun;

    public int CurrentTime { get; private set; }
    public int TimeToComplete;

    public GameObject Wielie;

    // Use this for initialization
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Replaces the default gravity with a unit vector pointing straight down.
        Physics2D.gravity = Vector2.down;
        CurrentTime = TimeToComplete;
        StartCoroutine("UpdateTimer");
        if (InfinityMode)
        {
            // A fixed seed makes the random section picks repeat for the same Seed.
            Random.InitState(Seed);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (Wielie == null)
        {
            // Once the player object is gone this component removes itself, which ends the later
            // checks, the timer text updates and its timer coroutine.
            Destroy(this);
            return;
        }
        if (UseBounds)
        {
            if (IsOutOfBounds(Wielie.transform.position))
            {
                Wielie.GetComponent<UnitStats>().HpCurrent = 0;
                // Removing the manager after an out-of-bounds kill means the death is applied only
                // once.
                Destroy(this);
            }
        }
        else
        {
            if(!Wielie.GetComponent<WiellieController>().onFloor)
            {
                if (currentFallTime > FallTime)
                {
                    Wielie.GetComponent<UnitStats>().HpCurrent = 0;
                }

                else
                {
                    // The counter resets whenever the player touches the floor, so only one
                    // continuous fall counts; with FallTime 2, a fall longer than 2 seconds sets
                    // HP to 0.
                    currentFallTime += Time.deltaTime;
                }
            }
            else
            {
                currentFallTime = 0;
            }
        }

        // Formats whole seconds as minutes and seconds, so 125 becomes 02:05.
        GuiManager.Instance.TimerText.text = $"{CurrentTime/60:00}:{CurrentTime%60:00}";
    }

    public IEnumerator UpdateTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // While stopped, the loop keeps waiting one second at a time without counting down.
            if (!TimerRun)
                continue;
            // Checked before decrementing, so the end screen appears as time reaches 0.
            if(CurrentTime <= 1)
            {
                GuiManager.ShowEndScreen("Ran out of time");
            }

            CurrentTime--;
        }


    }

    public void StartTimer()
    {
        TimerRun = true;
    }

    public void StopTimer()
    {
        TimerRun = false;
    }

    public void AddTime(int bonusTime)
    {
        // Adds whole seconds to the countdown with no upper limit.
        CurrentTime += bonusTime;
    }

    private bool IsOutOfBounds(Vector2 position)
    {
        // Bounds holds the full width and height, so each axis extends half of it to either side
        // of this object; Bounds (20, 10) at the origin allows x from -10 to 10 and y from -5 to
        // 5.
        return position.x < transform.position.x - Bounds.x / 2f ||
               position.x > transform.position.x + Bounds.x / 2f ||
               position.y < transform.position.y - Bounds.y / 2f ||
               position.y > transform.position.y + Bounds.y / 2f;
    }

    private void OnDrawGizmos()
    {
        
    }

    public static int GetSeed()
    {
        return Instance.Seed;
    }
}
