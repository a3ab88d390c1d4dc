/*
 * Drives the pause overlay buttons. Pausing freezes scaled time and swaps the HUD for the pause
 * panel. Resuming restores the HUD with one heart per remaining life. Quitting folds the run's
 * coins and score into ScoreManager's lifetime totals before loading the menu scene. Mute and
 * unmute swap the sound icons.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public string goToMainMenu;
    public GameObject pauseMenu;
    public GameObject pauseButton;
    public AudioSource source;
    public AudioClip pressButton;
    public AudioManager am;
    public GameObject somON;
    public GameObject somOFF;
    public GameObject vida1;
    public GameObject vida2;
    public GameObject vida3;
    public GameObject score;
    public GameObject coinnumber;
    public GameObject coinimage;

    private ScoreManager sm;


    public void Start()
    {
        somOFF.gameObject.SetActive(false);
        sm = FindObjectOfType<ScoreManager>();

    }

    public void PauseGame()
    {
        source.PlayOneShot(pressButton);
        // A time scale of 0 makes Time.deltaTime 0, which halts ScoreManager's score growth and
        // PowerUpManager's countdown while paused.
        Time.timeScale = 0f;
        pauseMenu.SetActive(true);
        pauseButton.SetActive(false);
        vida1.gameObject.SetActive(false);
        vida2.gameObject.SetActive(false);
        vida3.gameObject.SetActive(false);
        score.gameObject.SetActive(false);
        coinimage.gameObject.SetActive(false);
         coinnumber.gameObject.SetActive(false);
    }

    public void ResumeGame()
    {
        source.PlayOneShot(pressButton);
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        // Hearts are re-shown from the current lives: with vidas 2, vida1 and vida2 show and vida3
        // stays hidden.
        int vidas = FindObjectOfType<CharMovement>().vidas;
        vida1.gameObject.SetActive(vidas >= 1);
        vida2.gameObject.SetActive(vidas >= 2);
        vida3.gameObject.SetActive(vidas >= 3);
        score.gameObject.SetActive(true);
        coinimage.gameObject.SetActive(true);
         coinnumber.gameObject.SetActive(true);
    }

    public void RestartGame()
    {
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        FindObjectOfType<GameManager>().Reset();

    }

    public void QuitToMainMenu()
    {
        // The run's coins count toward both coin totals and the run's score toward the score
        // total. ScoreManager writes these totals to PlayerPrefs in its Update.
        sm.totalCoins = sm.totalCoins + sm.coinCountInGame;
        sm.totalCoinsAchiv = sm.totalCoinsAchiv + sm.coinCountInGame;
        sm.scoreTotal = sm.scoreTotal + sm.scoreCount;
        source.PlayOneShot(pressButton);
        // Time scale is global, so it is reset here or the next scene would start frozen after a
        // pause.
        Time.timeScale = 1f;
        SceneManager.LoadScene(goToMainMenu);
    }

    public void Mute()
    {
        am.Mute();
        somON.gameObject.SetActive(false);
        somOFF.gameObject.SetActive(true);
    }

    public void Unmute()
    {
        am.Unmute();
        somON.gameObject.SetActive(true);
        somOFF.gameObject.SetActive(false);
    }

}
