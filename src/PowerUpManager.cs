/*
 * Runs the timer for one power-up at a time. ActivatePowerUp, called by PowerUp, stores the
 * effects and duration. Update counts down, keeps the score rate multiplied and the icons shown,
 * and restores the base rate when time runs out. Shop-bought multipliers load in Start.
 */
using UnityEngine;

public class PowerUpManager : MonoBehaviour
{
    public bool doubleScore;
    public bool doubleCoins;
    private float powerUpLenght;
   
    public bool powerUpActive;
    public float powerupLenghtCounter;

    private ScoreManager sm;

    private float normalPointsPerSecond;
    public int multiplicadorScore = 2;
    public int multiplicadorCoins = 2;

    public int contadorPowerupsApanhados;

    public GameObject power1;
    public GameObject power2;



    // Start is called before the first frame update
    void Start()
    {
        sm = FindObjectOfType<ScoreManager>();
        if (PlayerPrefs.HasKey("MultiplicadorScore"))
        {
            multiplicadorScore = PlayerPrefs.GetInt("MultiplicadorScore");
        }
        if (PlayerPrefs.HasKey("MultiplicadorCoins"))
        {
            multiplicadorCoins = PlayerPrefs.GetInt("MultiplicadorCoins");
        }
        if (PlayerPrefs.HasKey("ContadorPower"))
        {
            contadorPowerupsApanhados = PlayerPrefs.GetInt("ContadorPower");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Saved every frame, so the count PowerUp increments persists without a separate save
        // call.
        PlayerPrefs.SetInt("ContadorPower", contadorPowerupsApanhados);
        if (powerUpActive)
        {
            powerupLenghtCounter -= Time.deltaTime;

            if (doubleScore)
            {
                // The boosted rate is recomputed each frame from the stored base: base 5 with
                // multiplier 3 gives 15, never 45.
                sm.pointsPerSecond = normalPointsPerSecond * multiplicadorScore;
                power1.gameObject.SetActive(true);

            }

            if (doubleCoins)
            {
                // For coins this only shows the icon. Both effects share the one countdown.
                power2.gameObject.SetActive(true);

            }
            if (powerupLenghtCounter <= 0)
            {
                power1.gameObject.SetActive(false);
                power2.gameObject.SetActive(false);
                sm.pointsPerSecond = normalPointsPerSecond;
                powerUpActive = false;

            }

        }
    }

    public void ActivatePowerUp(bool points, bool coins, float time)
    {
        doubleScore = points;
        doubleCoins = coins;
        // A pickup during an active power-up replaces the effect flags and restarts the timer with
        // the new length.
        powerupLenghtCounter = time;

        // The rate from before any active power-up is the one restored when the timer reaches zero.
        if (!powerUpActive)
        {
            normalPointsPerSecond = sm.pointsPerSecond;
        }


        powerUpActive = true;

    }


}
