/*
 * Keeps one shared instance that loads the win or lose scene by its position in the build order,
 * counted from the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameEndManager : MonoBehaviour
{
    public static GameEndManager instance;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // On a duplicate, only this component is removed; its GameObject stays.
            Destroy(this);
        }
    }

    public void WinGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void LoseGame()
    {
        // The lose scene must sit two build slots after the current scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2);
    }
}
