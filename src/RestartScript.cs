/*
 * Reloads the current scene by its name and tells GameManager to unpause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScript : MonoBehaviour
{
    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        GameManager.Instance.UnPause();
    }
}
