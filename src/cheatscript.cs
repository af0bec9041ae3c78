/*
 * Hidden switch for god mode. A first tap followed by four more, each within ten seconds of the
 * one before, turns it on, shows the popup text and marks levels unlocked in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class cheatscript : MonoBehaviour
{
    int clicks;
    DateTime clicktimer;
    public Text popuptext;

    // Use this for initialization
    void Start()
    {
        // The popup's visibility follows god mode when the scene starts.
        popuptext.gameObject.SetActive(GameManager.Instance.ops.godMode);
    }

    public void Click()
    {
        // A gap of ten seconds or more resets the count; the first tap always resets it, since the
        // timer starts at its default value.
        if (DateTime.Now.Subtract(clicktimer).TotalSeconds < 10)
        {
            clicks++;

            if (clicks >= 4)
            {
                GameManager.Instance.ops.godMode = true;
                Debug.Log("GODMODE ACTIVATED!");
                popuptext.gameObject.SetActive(GameManager.Instance.ops.godMode);
                for (int x = 0; x <= GameManager.Instance.LevelCount; x++)
                {
                    GameManager.Instance.SetLevelUnlocked(x);
                }
            }
        }
        else
        {
            clicks = 0;
        }
        clicktimer = DateTime.Now;
    }

}
