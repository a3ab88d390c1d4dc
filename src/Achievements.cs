using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Screen-side view of persisted achievement progress. Every counter and goal is read from
/// PlayerPrefs in Start and written back each frame in Update, so the keys here must match the ones
/// other scripts write.
/// </summary>
public class Achievements : MonoBehaviour //Achievements: todos os dados relativos aos objetivos
{

    public string goToMainMenu; //Botão para voltar ao menu inicial

    /// <summary>
    /// Spendable coins under the "TotalCoins" key; achievement rewards are added here and saved on
    /// the next frame.
    /// </summary>
    public int coinsUsaveis; //Guardar as moedas conquistadas relativas aos objetivos

    //Matar inimigos
    public int enemiesKilled; //Número total de inimigos derrotados
    public Text enemies;  //Texto com o progresso do objetivo
    public int enemiesForNextAchiv; //Número de inimigos para concluir o próximo objetivo
    public Text enemiesToKill;  //Descrição do objetivo
    public Image collectEnemies;  //Caixa que aparece quando o objetivo é concluído a clicar para receber as moedas

    //Apanhar moedas
    public Text coins;
    public int coinsCollected;
    public int coinsForNextAchiv;
    public Image collectCoins;
    public Text coinsToCollect;

    //Total Score
    public float scoreTotal;
    public Text score;
    public float scoreForNextAchiv;
    public Image collectScore;
    public Text scoreToGet;

    //Power Ups
    public Text powerUps;
    public int powerUpsCollected;
    public int powerUpsForNextAchiv;
    public Text powerUpsToGet;
    public Image collectPowerups;

    //Power Ups Upgrades
    public Text upgrades;
    public int powerUpsUpgraded;
    public int powerUpsUpgradedNextAchiv;
    public Text upgradesToGet;
    public Image collectPowerUpgrades;

    //Coins Spent
    public Text coinsGastas;
    public int coinsSpent;
    public int coinsSpentForNextAchiv;
    public Text coinsAGastar;
    public Image collectCoinsGastas;

    //Cosmetic Items
    public Text cosmeticItems;
    public int cosmeticItemsCollected;  //Número total de "cosmetics" comprados pelo jogador
    public int cosmeticItemsCollectedForNextAchiv;  //Número de "cosmetics" a comprar para concluir o objetivo
    public Text cosmeticItemsNr;
    public Image collectCosmetic;

    //Carregar os dados a cada vez que entra
    public void Start()
    {
        //Carregar o score total
        if (PlayerPrefs.HasKey("ScoreTotal"))
        {
            // Without a saved key each value keeps its Inspector default, so the Inspector goal
            // values act as the first-time targets.
            scoreTotal = PlayerPrefs.GetFloat("ScoreTotal");
        }

        if (PlayerPrefs.HasKey("ScoreAlcancar"))
        {
            scoreForNextAchiv = PlayerPrefs.GetFloat("ScoreAlcancar");
        }

        //Carregar as moedas que o jogador possui para gastar relativamente aos objetivos alcançados
        if (PlayerPrefs.HasKey("TotalCoins"))
        {
            // Same key other scripts may use for shop coins, so both sides read and overwrite one
            // shared balance.
            coinsUsaveis = PlayerPrefs.GetInt("TotalCoins");
        }

        //Carregar os inimigos derrotados e a derrotar para concluir o objetivo
        if (PlayerPrefs.HasKey("InimigosAMatar"))
        {
            enemiesForNextAchiv = PlayerPrefs.GetInt("InimigosAMatar");
        }
        if (PlayerPrefs.HasKey("InimigosTotal"))
        {
            enemiesKilled = PlayerPrefs.GetInt("InimigosTotal");
        }

        if (PlayerPrefs.HasKey("TotalCoinsAchiv"))
        {
            coinsCollected = PlayerPrefs.GetInt("TotalCoinsAchiv");
        }

        if (PlayerPrefs.HasKey("CoinsApanhar"))
        {
            coinsForNextAchiv = PlayerPrefs.GetInt("CoinsApanhar");
        }

        if (PlayerPrefs.HasKey("ContadorPower"))
        {
            powerUpsCollected = PlayerPrefs.GetInt("ContadorPower");
        }

        if (PlayerPrefs.HasKey("PowerApanhar"))
        {
            powerUpsForNextAchiv = PlayerPrefs.GetInt("PowerApanhar");
        }

        if (PlayerPrefs.HasKey("PowerupUpgradeNumber"))
        {
            powerUpsUpgraded = PlayerPrefs.GetInt("PowerupUpgradeNumber");
        }

        if (PlayerPrefs.HasKey("UpgradesAFazer"))
        {
            powerUpsUpgradedNextAchiv = PlayerPrefs.GetInt("UpgradesAFazer");
        }

        if (PlayerPrefs.HasKey("CoinsGastas"))
        {
            coinsSpent = PlayerPrefs.GetInt("CoinsGastas");
        }

        if (PlayerPrefs.HasKey("CoinsAGastar"))
        {
            coinsSpentForNextAchiv = PlayerPrefs.GetInt("CoinsAGastar");
        }

        if (PlayerPrefs.HasKey("CosmeticAchiv"))
        {
            cosmeticItemsCollected = PlayerPrefs.GetInt("CosmeticAchiv");
        }

        if (PlayerPrefs.HasKey("CosmeticAchivToGet"))
        {
            cosmeticItemsCollectedForNextAchiv = PlayerPrefs.GetInt("CosmeticAchivToGet");
        }


        //Escrever a descrição do objetivo
        enemiesToKill.text = "Kill " + enemiesForNextAchiv + " Enemies" + "\n" + "\n" + "Reward: 25 Coins";
        // Goals shown here are the values loaded above; Update may raise them by a step on its
        // first frame if the target was already met.
        coinsToCollect.text = "Collect " + coinsForNextAchiv + " Coins" + "\n" + "\n" + "Reward: 25 Coins";
        scoreToGet.text = "Get " + scoreForNextAchiv + " Score" + "\n" + "\n" + "Reward: 25 Coins";
        powerUpsToGet.text = "Catch " + powerUpsForNextAchiv + " Power Ups" + "\n" + "\n" + "Reward: 25 Coins";
        upgradesToGet.text = "Upgrade Your Power Ups " + powerUpsUpgradedNextAchiv + " Times" + "\n" + "\n" + "Reward: 25 Coins";
        coinsAGastar.text = "Spend " + coinsSpentForNextAchiv + " Coins" + "\n" + "\n" + "Reward: 25 Coins";
        cosmeticItems.text = "Unlock All Cosmetic Items" + "\n" + "\n" + "Reward: 100 Coins";
    }

    /// <summary>
    /// Saves every frame, so any value changed here or by a click handler persists without an
    /// explicit save call.
    /// </summary>
    public void Update()
    {
        //Guardar dados a cada frame
        PlayerPrefs.SetInt("CosmeticAchivToGet", cosmeticItemsCollectedForNextAchiv);
        PlayerPrefs.SetInt("CosmeticAchiv", cosmeticItemsCollected);
        PlayerPrefs.SetInt("TotalCoins", coinsUsaveis);
        PlayerPrefs.SetInt("CoinsApanhar", coinsForNextAchiv);
        PlayerPrefs.SetInt("TotalCoinsAchiv", coinsCollected);
        PlayerPrefs.SetInt("InimigosTotal", enemiesKilled);
        PlayerPrefs.SetInt("InimigosAMatar", enemiesForNextAchiv);
        PlayerPrefs.SetFloat("ScoreTotal", scoreTotal);
        PlayerPrefs.SetFloat("ScoreAlcancar", scoreForNextAchiv);
        PlayerPrefs.SetInt("ContadorPower", powerUpsCollected);
        PlayerPrefs.SetInt("PowerApanhar", powerUpsForNextAchiv);
        PlayerPrefs.SetInt("PowerupUpgradeNumber", powerUpsUpgraded);
        PlayerPrefs.SetInt("UpgradesAFazer", powerUpsUpgradedNextAchiv);
        PlayerPrefs.SetInt("CoinsAGastar", coinsSpentForNextAchiv);
        PlayerPrefs.SetInt("CoinsGastas", coinsSpent);

        //Alterar os dados relativamente ao progresso no jogo a cada frame
        enemies.text = (Mathf.Round(enemiesKilled)) + " / " + Mathf.Round(enemiesForNextAchiv);
        coins.text = (Mathf.Round(coinsCollected)) + " / " + Mathf.Round(coinsForNextAchiv);
        score.text = (Mathf.Round(scoreTotal)) + " / " + Mathf.Round(scoreForNextAchiv);
        powerUps.text = (powerUpsCollected) + " / " + powerUpsForNextAchiv;
        coinsGastas.text = (coinsSpent) + " / " + coinsSpentForNextAchiv;
        // Overwritten below by the same text; the two branches only differ for counts above 3,
        // where neither branch runs and this line's text stays.
        cosmeticItemsNr.text = cosmeticItemsCollected + " / 3";

        // Upgrades are capped at 15 in display: at exactly 15 a fixed "15 / 15" replaces the
        // running goal, and above 15 the text is left as it was.
        if (powerUpsUpgraded < 15)
        {
            upgrades.text = (powerUpsUpgraded) + " / " + powerUpsUpgradedNextAchiv;
        }
        else if (powerUpsUpgraded == 15)
        {
            upgrades.text = " 15 / 15 ";
        }

        if (cosmeticItemsCollected < 3)
        {
            cosmeticItemsNr.text = cosmeticItemsCollected + " / 3";
        }
        else if (cosmeticItemsCollected == 3)
        {
            cosmeticItemsNr.text = "3 / 3";
        }

        //Se tiver passado todos os inimigos a matar para concluir o objetivo, as caixas vão-se alterar
        if (enemiesKilled >= enemiesForNextAchiv && !collectEnemies.gameObject.activeSelf)
        {
            enemies.gameObject.SetActive(false); //Determinar que o texto já não aparece
            collectEnemies.gameObject.SetActive(true); //Determinar que a caixa com o sinal de + vai aparecer
            // The goal is raised once per claim box: while the box shows, the next goal waits for
            // the click, so kills several steps above the goal pay one reward per step.
            enemiesForNextAchiv += 20; //Aumentar a próxima meta para saber quantos inimigos é preciso destruir

        }

        if (coinsCollected >= coinsForNextAchiv && !collectCoins.gameObject.activeSelf)
        {
            coins.gameObject.SetActive(false);
            collectCoins.gameObject.SetActive(true);
            coinsForNextAchiv += 25;

        }

        if (scoreTotal >= scoreForNextAchiv && !collectScore.gameObject.activeSelf)
        {
            score.gameObject.SetActive(false);
            collectScore.gameObject.SetActive(true);
            // Score goal is a float and grows by 1000 per achievement, e.g. 1000 → 2000.
            scoreForNextAchiv += 1000;

        }

        if (powerUpsCollected >= powerUpsForNextAchiv && !collectPowerups.gameObject.activeSelf)
        {
            powerUps.gameObject.SetActive(false);
            collectPowerups.gameObject.SetActive(true);
            powerUpsForNextAchiv += 15;
        }

        if (powerUpsUpgraded >= powerUpsUpgradedNextAchiv && !collectPowerUpgrades.gameObject.activeSelf)
        {
            upgrades.gameObject.SetActive(false);
            collectPowerUpgrades.gameObject.SetActive(true);
            powerUpsUpgradedNextAchiv += 5;
        }

        if (coinsSpent >= coinsSpentForNextAchiv && !collectCoinsGastas.gameObject.activeSelf)
        {
            coinsGastas.gameObject.SetActive(false);
            collectCoinsGastas.gameObject.SetActive(true);
            coinsSpentForNextAchiv += 300;
        }

        // Goal advances by one item at a time while the display counts toward 3, so each cosmetic
        // bought shows a claim box worth 100 coins.
        if (cosmeticItemsCollected >= cosmeticItemsCollectedForNextAchiv && !collectCosmetic.gameObject.activeSelf)
        {
            cosmeticItemsNr.gameObject.SetActive(false);
            collectCosmetic.gameObject.SetActive(true);
            cosmeticItemsCollectedForNextAchiv++;
        }
    }

    //Métodos de clicar para sair do menu
    public void QuitToMainMenu()
    {
        SceneManager.LoadScene(goToMainMenu);
    }

    /// <summary>
    /// Claim handler for a button: shows progress again, hides the claim box, refreshes the
    /// description with the already-raised goal and pays 25 coins. Nothing stops a second call from
    /// paying again.
    /// </summary>
    public void KillEnemies()
    {
        enemies.gameObject.SetActive(true);
        collectEnemies.gameObject.SetActive(false);
        enemiesToKill.text = "Kill " + enemiesForNextAchiv + " Enemies" + "\n" + "\n" + "Reward: 25 Coins";
        coinsUsaveis = coinsUsaveis + 25;
    }

    public void CollectCoins()
    {
        coins.gameObject.SetActive(true);
        collectCoins.gameObject.SetActive(false);
        coinsToCollect.text = "Collect " + coinsForNextAchiv + " Coins" + "\n" + "\n" + "Reward: 25 Coins";
        coinsUsaveis = coinsUsaveis + 25;
    }

    public void GetScore()
    {
        score.gameObject.SetActive(true);
        collectScore.gameObject.SetActive(false);
        scoreToGet.text = "Get " + scoreForNextAchiv + " Score" + "\n" + "\n" + "Reward: 25 Coins";
        coinsUsaveis = coinsUsaveis + 25;
    }

    public void CollectPowerUps()
    {
        powerUps.gameObject.SetActive(true);
        collectPowerups.gameObject.SetActive(false);
        powerUpsToGet.text = "Catch " + powerUpsForNextAchiv + " PowerUps" + "\n" + "\n" + "Reward: 25 Coins";
        coinsUsaveis = coinsUsaveis + 25;
    }

    public void UpgradePowerUps()
    {
        upgrades.gameObject.SetActive(true);
        collectPowerUpgrades.gameObject.SetActive(false);
        // Above 15 neither branch runs and the description keeps its previous text.
        if (powerUpsUpgraded < 15)
        {
            upgradesToGet.text = "Upgrade Your Power Ups " + powerUpsUpgradedNextAchiv + " Times" + "\n" + "\n" + "Reward: 25 Coins";
        }
        else if (powerUpsUpgraded == 15)
        {
            upgradesToGet.text = "Upgrade Your Power Ups 15 Times" + "\n" + "\n" + "Reward: 25 Coins";
        }

        coinsUsaveis = coinsUsaveis + 25;
    }

    public void CoinsSpent()
    {
        coinsGastas.gameObject.SetActive(true);
        collectCoinsGastas.gameObject.SetActive(false);
        coinsAGastar.text = "Spend " + coinsSpentForNextAchiv + " Coins" + "\n" + "\n" + "Reward: 25 Coins";
        coinsUsaveis = coinsUsaveis + 25;
    }
    /// <summary>
    /// Pays 100 and leaves the description text unchanged, since it never names a count.
    /// </summary>
    public void CosmeticItems()
    {
        cosmeticItemsNr.gameObject.SetActive(true);
        collectCosmetic.gameObject.SetActive(false);
        coinsUsaveis = coinsUsaveis + 100;
    }
}
