/*
 * Win screen that swaps BossMusic2 for WinMusic as soon as it loads, and offers buttons to go to
 * the menu at build index 0, quit, or play a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinScreen : MonoBehaviour
{
    private void Awake()
    {
        AudioManager.instance.StopAudio("BossMusic2");
        AudioManager.instance.Play("WinMusic");
    }
    public void MainMenu()
    {
        // Stops the win music before leaving for the menu scene.
        AudioManager.instance.StopAudio("WinMusic");
        SceneManager.LoadScene(0);
    }
    public void ExitGame()
    {
        Debug.Log("Exiting Game");
        Application.Quit();
    }

    public void ClickSound()
    {
        AudioManager.instance.Play("MenuClick");

    }
}
