using UnityEngine;

/// <summary>
/// Pickup that adds coins, doubled while a double-coin power-up is active, then returns itself to
/// its pool by deactivating.
/// </summary>
public class CoinScript : MonoBehaviour //CoinScript: definição da moeda de jogo
{

    public int addScore; //Score que a personagem ganha quando apanha a moeda
    public int addCoin; //Moedas que a personagem ganha por apanhar a moeda (número para o jogador gastar na loja)
    private ScoreManager sm;
    private PowerUpManager pum;

    //Movimento da moeda
    private Vector3 MovingDirection;

    private void Start()
    {
        //Ir aos scripts PowerUpManager e ScoreManager
        sm = FindObjectOfType<ScoreManager>();
        pum = FindObjectOfType<PowerUpManager>();
    }

    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        //Se a personagem apanhar a moeda...
        if(coll.gameObject.tag == "Player")
        {

            //Dobrar as moedas caso o jogador tenha apanhado o powerup de dobrar as moedas
            if (pum.powerUpActive && pum.doubleCoins == true)
            {
                // Multiplier applies only when a power-up is active and it is the double-coins
                // kind.
                sm.AddCoin(addCoin * pum.multiplicadorCoins);
                gameObject.SetActive(false);
            }
            //Dá como resultado as moedas sem ser dobradas ou o powerup não estiver ativo
            else
            {
                sm.AddCoin(addCoin);
                gameObject.SetActive(false);
            }
        }
    }
}
