/*
 * Menu that switches between a main panel and a credits panel and starts the game. Awake requests
 * menu music, and Start then shows only the main panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject mainScreen;
    [SerializeField]
    private GameObject creditsScreen;

    // Start is called before the first frame update
    void Start()
    {
        DisableAllScreens();
        mainScreen.SetActive(true);
    }

    private void Awake()
    {
        AudioManager.instance.MenuMusic();
    }
    public void StartGame()
    {
        // Loads the next build index; the scene changes after this frame, so the audio calls below
        // still run.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        AudioManager.instance.StopAudio("ThemeIntro");
        AudioManager.instance.StopAudio("ThemeLoop");
        AudioManager.instance.Play("GameMusic");
    }

    public void ShowCredits()
    {
        DisableAllScreens();
        creditsScreen.SetActive(true);
    }

    public void Back()
    {
        DisableAllScreens();
        mainScreen.SetActive(true);
    }

    public void ExitGame()
    {
        Debug.Log("Exiting Game");
        Application.Quit();
    }

    private void DisableAllScreens()
    {
        // Hides both panels so the caller can then enable exactly one.
        mainScreen.SetActive(false);
        creditsScreen.SetActive(false);
    }
    public void ClickSound()
    {
        AudioManager.instance.Play("MenuClick");

    }
}
