/*
 * Loss screen that silences game and boss music on load and offers buttons to go to the menu,
 * quit, or play a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoseScreen : MonoBehaviour
{
    private void Awake()
    {
        SwitchAudio();
    }

    public void MainMenu()
    {
        // Build index 0 is the same scene WinScreen loads for its menu button.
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

    public void SwitchAudio()
    {
        AudioManager.instance.StopAudio("GameMusic");
        AudioManager.instance.StopAudio("BossMusic");
        AudioManager.instance.StopAudio("BossMusic2");
        AudioManager.instance.Play("LossMusic");
    }

}
