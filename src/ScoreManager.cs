/*
 * Keeps the run's score and coins, a high score, and lifetime totals persisted through
 * PlayerPrefs. Start loads saved values. Update adds timed points while scoreIncreasing is set,
 * raises the high score, saves the totals and refreshes every label. AddScore and AddCoin let
 * other objects add to the run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text scoreText;
    public Text scoreTextDead;
    public Text highScoreText;
    public Text highScoreTextDead;
    public Text coinNumberInGame;
    public Text scorePause;
    public Text coinsPause;
    public Text coinsDead;
    public float scoreCount;
    public float highScoreCount;

    public float pointsPerSecond;

    public bool scoreIncreasing;

    public int coinCountInGame;

    public int totalCoins;
    public int totalCoinsAchiv;

    public float scoreTotal;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("HighScore"))
        {
            highScoreCount = PlayerPrefs.GetFloat("HighScore");
        }

        if(PlayerPrefs.HasKey("TotalCoins"))
        {
            totalCoins = PlayerPrefs.GetInt("TotalCoins");
        }
        if(PlayerPrefs.HasKey("ScoreTotal"))
        {
            scoreTotal = PlayerPrefs.GetFloat("ScoreTotal");
        }
        if(PlayerPrefs.HasKey("TotalCoinsAchiv"))
        {
            totalCoinsAchiv = PlayerPrefs.GetInt("TotalCoinsAchiv");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Totals are written each frame, so what PauseMenu adds to them is saved without a
        // separate call.
        PlayerPrefs.SetFloat("ScoreTotal", scoreTotal);
        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        PlayerPrefs.SetInt("TotalCoinsAchiv", totalCoinsAchiv);
        if (scoreIncreasing)
        {
            // Example: 10 points per second over a 0.02 s frame adds 0.2. The score stays
            // fractional and only the labels round it.
            scoreCount += pointsPerSecond * Time.deltaTime;
        }
        if (scoreCount > highScoreCount)
        {
            highScoreCount = scoreCount;
            // The high score is saved as soon as it is passed, not at the end of the run.
            PlayerPrefs.SetFloat("HighScore", highScoreCount);
        }

        

        scoreText.text = "Score: " + Mathf.Round(scoreCount);
        scoreTextDead.text = "Score: " + Mathf.Round(scoreCount);
        scorePause.text = "Score: " + Mathf.Round(scoreCount);
        highScoreText.text = "High Score: " + Mathf.Round(highScoreCount);
        highScoreTextDead.text = "HighScore: " + Mathf.Round(highScoreCount);
        coinNumberInGame.text = ": " + coinCountInGame;
        coinsPause.text = ": " + coinCountInGame;
        coinsDead.text = ": " + coinCountInGame;
    }

    public void AddScore(int addScore)
    {
        scoreCount += addScore;
    }

    public void AddCoin(int addCoin)
    {
        coinCountInGame += addCoin;
    }
}
