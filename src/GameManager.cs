/*
 * Persistent singleton that owns the pause state and level progress stored in PlayerPrefs under
 * the keys "Level{i}HighScore" and "Level{i}Unlocked". On first run it writes defaults for
 * LevelCount levels, with only level 0 unlocked. High scores are cached in an array that is filled
 * from PlayerPrefs on the first read. Clearing a level unlocks the next index.
 */
using UnityEngine;using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private float[] _highScores;
    private bool _paused;
    public int LevelCount;
    public GameOptions ops;

    public static GameManager Instance { get; private set; }

    public float[] HighScores
    {
        get
        {
            // The first read allocates LevelCount slots and fills them from the stored prefs.
            if (_highScores == null)
            {
                InitHighScores();
                LoadHighScores();
            }
            return _highScores;
        }
        // Assignment saves the whole array and reads it back, so the cache matches what was saved.
        private set
        {
            _highScores = value;
            SaveHighScores();
            LoadHighScores();
        }
    }

    public bool Paused
    {
        
        get { return _paused; }
        set
        {
            _paused = value;
            // A timeScale of 0 freezes time-scaled updates, physics and WaitForSeconds waits,
            // which also halts the level timer coroutine while paused.
            Time.timeScale = value ? 0 : 1;
            
        }
    }


    private void Awake()
    {
        if (Instance == null)
        {
            ops = new GameOptions();
            Instance = this;
            DontDestroyOnLoad(gameObject);
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // The level 0 score key marks that prefs already exist; when it is missing, every
            // level's prefs are reset.
            if (!PlayerPrefs.HasKey("Level0HighScore"))
            {
                InitPrefs();
                InitHighScores();
            }
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public static void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void Pause()
    {
        Paused = true;
    }

    public void UnPause()
    {
        Paused = false;
    }

    public void InitPrefs()
    {
        for (var i = 0; i < LevelCount; i++)
        {
            // -1 marks a level with no recorded score.
            PlayerPrefs.SetFloat("Level" + i + "HighScore", -1);
            PlayerPrefs.SetInt("Level" + i + "Unlocked", 0);
        }
        
        // Set after the loop so level 0 always starts unlocked.
        PlayerPrefs.SetInt("Level0Unlocked", 1);

        PlayerPrefs.Save();
    }

    public void InitHighScores()
    {
        _highScores = new float[LevelCount];
    }

    public void LoadHighScores()
    {
        for (var i = 0; i < _highScores.Length; i++)
        {
            _highScores[i] = PlayerPrefs.GetFloat("Level" + i + "HighScore");
        }
    }

    public void SaveHighScores()
    {
        for (var i = 0; i < _highScores.Length; i++)
        {
            PlayerPrefs.SetFloat("Level" + i + "HighScore", _highScores[i]);
        }

        PlayerPrefs.Save();
    }

    public void SetLevelCleared(int levelIndex, int unlocked = 1)
    {
        // With LevelCount 5, clearing level 2 unlocks level 3; a levelIndex of 5 or more returns
        // without writing.
        if (levelIndex + 1 > LevelCount)
            return;
        SetLevelUnlocked(levelIndex + 1, unlocked);
    }

    public void SetLevelUnlocked(int levelIndex, int unlocked = 1)
    {
        PlayerPrefs.SetInt("Level"+levelIndex+"Unlocked",unlocked);
        PlayerPrefs.Save();

    }

    public bool GetLevelUnlocked(int levelIndex)
    {
        // A missing key reads as 0, so levels with no stored value count as locked.
        return PlayerPrefs.GetInt("Level" + levelIndex + "Unlocked")==1;
    }
}
