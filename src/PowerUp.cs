/*
 * A pickup that, when the object named Player touches it, starts PowerUpManager's effects for
 * powerUpLenght seconds, a value the shop raises under PowerUpLenght.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public bool doubleScore;
    public bool doubleCoins;
    public float powerUpLenght;

    private PowerUpManager pum;
    // Start is called before the first frame update
    void Start()
    {
        pum = FindObjectOfType<PowerUpManager>();
        if (PlayerPrefs.HasKey("PowerUpLenght"))
        {
            powerUpLenght = PlayerPrefs.GetFloat("PowerUpLenght");
        }
    }

    void Update()
    {
        PlayerPrefs.SetFloat("PowerUpLenght", powerUpLenght);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Player")
        {
            pum.ActivatePowerUp(doubleScore, doubleCoins, powerUpLenght);
            pum.contadorPowerupsApanhados += 1;

        }

        // Any trigger contact deactivates it, which makes it free again in its ObjectPooling list.
        gameObject.SetActive(false);

    }
}
