/*
 * Runs the shop scene. Start loads coins, upgrade levels, prices and cosmetic unlocks from
 * PlayerPrefs, and button handlers change them. Update writes every one back each frame while
 * redrawing prices, level bars, unlock badges and selection highlights. Several keys are shared
 * with the run scene: ScoreManager starts from the balance saved under TotalCoins, and
 * PowerUpManager and PowerUp load MultiplicadorScore, MultiplicadorCoins and PowerUpLenght.
 * Handlers only change fields, and saving happens on the following Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public string goToMainMenu;
    public Text totalCoins;

    /// <summary>
    /// Spendable balance, read from and written back to the same TotalCoins key that ScoreManager
    /// adds each run's coins to.
    /// </summary>
    public int coins;

    /// <summary>
    /// Upgrade levels. Each purchase raises one by one, the two multipliers up to 7 and
    /// powerUpLenght up to 10.
    /// </summary>
    public int multiplicadorScore;
    public int multiplicadorCoins;
    public float powerUpLenght;

    public GameObject maisCoins;
    public GameObject maisScore;
    public GameObject maisTempo;

    public GameObject shuriken_0;
    public GameObject shuriken_1;
    public GameObject shuriken_2;
    public GameObject shuriken_3;

    public Image barra0_s;
    public Image barra1_s;
    public Image barra2_s;
    public Image barra3_s;
    public Image barra4_s;
    public Image barra5_s;

    public Image barra0_c;
    public Image barra1_c;
    public Image barra2_c;
    public Image barra3_c;
    public Image barra4_c;
    public Image barra5_c;

    public Image barra0_t;
    public Image barra1_t;
    public Image barra2_t;
    public Image barra3_t;
    public Image barra4_t;
    public Image barra5_t;

    /// <summary>
    /// Current upgrade prices. Each purchase adds 200 to the price just paid, and the raised price
    /// is saved so it carries over to later visits.
    /// </summary>
    public int custoDoubleScore = 200;

    public int custoDoubleCoins = 200;

    public int custoPowerUpTime = 200;

    public Text custoS;
    public Text custoC;
    public Text custoT;

    /// <summary>
    /// Count of upgrades bought, incremented by each of the three upgrade handlers.
    /// </summary>
    public int powerupUpgradeAchiv;
    /// <summary>
    /// Running total of coins spent on any upgrade or shuriken in this shop.
    /// </summary>
    public int coinsGastas;

    /// <summary>
    /// Index of the chosen shuriken, 0 to 3, where 0 needs no unlock. It is saved under
    /// ShurikenSelecionado.
    /// </summary>
    public int tiroSelecionado;

    /// <summary>
    /// Number of shurikens bought, incremented once per unlock.
    /// </summary>
    public int cosmeticsAchiv;

    /// <summary>
    /// Shuriken prices come only from the inspector or PlayerPrefs; no handler here changes them.
    /// </summary>
    public int custoShurikenOne;
    public int custoShurikenTwo;
    public int custoShurikenThree;

    /// <summary>
    /// Unlock flags saved with SetInt, where 0 is locked and 1 is owned. Buying tests for exactly 0
    /// and selecting for exactly 1, so any other value neither sells nor selects that shuriken.
    /// </summary>
    public int shurikenUmUnlocked;
    public int shurikenDoisUnlocked;
    public int shurikenTresUnlocked;



    /// <summary>
    /// For each shuriken, the buy button and its price object are hidden and the unlocked badge is
    /// shown once it is owned.
    /// </summary>
    public Image buy1;
    public Image buy2;
    public Image buy3;

    public Image unlock1;
    public Image unlock2;
    public Image unlock3;

    public GameObject custo1;
    public GameObject custo2;
    public GameObject custo3;

    /// <summary>
    /// Selection highlights. Exactly one is shown whenever tiroSelecionado is between 0 and 3.
    /// </summary>
    public Image selected0;
    public Image selected1;
    public Image selected2;
    public Image selected3;

    /// <summary>
    /// Each key is read only if present, so on a first launch every field keeps its inspector
    /// value, including the starting prices and levels.
    /// </summary>
    public void Start()
    {

        if(PlayerPrefs.HasKey("ShurikenOneUnlocked"))
        {
            shurikenUmUnlocked = PlayerPrefs.GetInt("ShurikenOneUnlocked");
        }
         if(PlayerPrefs.HasKey("ShurikenTwoUnlocked"))
        {
            shurikenDoisUnlocked = PlayerPrefs.GetInt("ShurikenTwoUnlocked");
        }
        if(PlayerPrefs.HasKey("ShurikenThreeUnlocked"))
        {
            shurikenTresUnlocked = PlayerPrefs.GetInt("ShurikenThreeUnlocked");
        }
        if(PlayerPrefs.HasKey("ShurikenSelecionado"))
        {
            tiroSelecionado = PlayerPrefs.GetInt("ShurikenSelecionado");
        }
        if(PlayerPrefs.HasKey("TotalCoins"))
        {
            // Reads the balance ScoreManager keeps saved under this same key.
            coins = PlayerPrefs.GetInt("TotalCoins");
        }
        if(PlayerPrefs.HasKey("MultiplicadorScore"))
        {
            multiplicadorScore = PlayerPrefs.GetInt("MultiplicadorScore");
        }
        if(PlayerPrefs.HasKey("MultiplicadorCoins"))
        {
            multiplicadorCoins = PlayerPrefs.GetInt("MultiplicadorCoins");
        }
        if(PlayerPrefs.HasKey("CustoMultiplicadorCoins"))
        {
           custoDoubleCoins = PlayerPrefs.GetInt("CustoMultiplicadorCoins");
        }
        if(PlayerPrefs.HasKey("CustoMultiplicadorScore"))
        {
            custoDoubleScore = PlayerPrefs.GetInt("CustoMultiplicadorScore");
        }
        if(PlayerPrefs.HasKey("CustoPowerUpTime"))
        {
            custoPowerUpTime = PlayerPrefs.GetInt("CustoPowerUpTime");
        }
        if(PlayerPrefs.HasKey("PowerUpLenght"))
        {
            powerUpLenght = PlayerPrefs.GetFloat("PowerUpLenght");
        }
        if(PlayerPrefs.HasKey("PowerupUpgradeNumber"))
        {
            powerupUpgradeAchiv = PlayerPrefs.GetInt("PowerupUpgradeNumber");
        }
        if(PlayerPrefs.HasKey("CoinsGastas"))
        {
            coinsGastas = PlayerPrefs.GetInt("CoinsGastas");
        }
        if(PlayerPrefs.HasKey("CustoShurikenUm"))
        {
            custoShurikenOne = PlayerPrefs.GetInt("CustoShurikenUm");
        }
        if(PlayerPrefs.HasKey("CustoShurikenDois"))
        {
            custoShurikenTwo = PlayerPrefs.GetInt("CustoShurikenDois");
        }
        if(PlayerPrefs.HasKey("CustoShurikenTres"))
        {
            custoShurikenThree = PlayerPrefs.GetInt("CustoShurikenTres");
        }
        if(PlayerPrefs.HasKey("CosmeticAchiv"))
        {
            cosmeticsAchiv = PlayerPrefs.GetInt("CosmeticAchiv");
        }
    }

    public void Update()
    {
        // All shop state is handed to PlayerPrefs every frame, so each purchase is stored on the
        // frame after its handler runs without any explicit save call.
        PlayerPrefs.SetInt("ShurikenOneUnlocked", shurikenUmUnlocked);
        PlayerPrefs.SetInt("ShurikenTwoUnlocked", shurikenDoisUnlocked);
        PlayerPrefs.SetInt("ShurikenThreeUnlocked", shurikenTresUnlocked);
        PlayerPrefs.SetInt("ShurikenSelecionado", tiroSelecionado);
        PlayerPrefs.SetInt("CosmeticAchiv", cosmeticsAchiv);
        PlayerPrefs.SetInt("CustoShurikenUm", custoShurikenOne);
        PlayerPrefs.SetInt("CustoShurikenDois", custoShurikenTwo);
        PlayerPrefs.SetInt("CustoShurikenTres", custoShurikenThree);
        PlayerPrefs.SetInt("MultiplicadorScore", multiplicadorScore);
        PlayerPrefs.SetInt("MultiplicadorCoins", multiplicadorCoins);
        PlayerPrefs.SetInt("CustoMultiplicadorCoins", custoDoubleCoins);
        PlayerPrefs.SetInt("CustoMultiplicadorScore", custoDoubleScore);
        PlayerPrefs.SetInt("CustoPowerUpTime", custoPowerUpTime);
        PlayerPrefs.SetFloat("PowerUpLenght", powerUpLenght);
        PlayerPrefs.SetInt("PowerupUpgradeNumber", powerupUpgradeAchiv);
        PlayerPrefs.SetInt("CoinsGastas", coinsGastas);
        // ScoreManager's Start picks this value up as totalCoins in the next run.
        PlayerPrefs.SetInt("TotalCoins", coins);
        totalCoins.text = "x " + coins;
        custoC.text = "" + custoDoubleCoins;
        custoS.text = "" + custoDoubleScore;
        custoT.text = "" + custoPowerUpTime;

        // Each level lights its bar and the ones below it, and nothing here switches a bar off.
        // Levels 3 to 7 map to bars 1 to 5. Level 2 is the base and has no extra bar.
        if(multiplicadorScore >= 3)
        {
            barra1_s.gameObject.SetActive(true);

        }
        if(multiplicadorScore >= 4)
        {
            barra2_s.gameObject.SetActive(true);

        }
        if(multiplicadorScore >= 5)
        {
            barra3_s.gameObject.SetActive(true);

        }
        if(multiplicadorScore >= 6)
        {
            barra4_s.gameObject.SetActive(true);

        }
        if(multiplicadorScore >= 7)
        {
            barra5_s.gameObject.SetActive(true);
   
        }

        if (multiplicadorCoins >= 3)
        {
            barra1_c.gameObject.SetActive(true);

        }
        if (multiplicadorCoins >= 4)
        {
            barra2_c.gameObject.SetActive(true);

        }
        if (multiplicadorCoins >= 5)
        {
            barra3_c.gameObject.SetActive(true);

        }
        if(multiplicadorCoins >= 6)
        {
            barra4_c.gameObject.SetActive(true);

        }
        if (multiplicadorCoins >= 7)
        {
            barra5_c.gameObject.SetActive(true);

        }

        // Durations of 6 to 10 seconds map to bars 1 to 5 the same way.
        if(powerUpLenght >= 6)
        {
            barra1_t.gameObject.SetActive(true);
        }
        
        if(powerUpLenght >= 7)
        {
            barra2_t.gameObject.SetActive(true);
        }
                
        if(powerUpLenght >= 8)
        {
            barra3_t.gameObject.SetActive(true);
        }
                
        if(powerUpLenght >= 9)
        {
            barra4_t.gameObject.SetActive(true);
        }
                
        if(powerUpLenght >= 10)
        {
           
            barra5_t.gameObject.SetActive(true);
        
        }

        // Owned state is reapplied every frame so shurikens loaded as unlocked in Start show their
        // badge without a purchase this session.
        if (shurikenUmUnlocked == 1)
        {
            
            buy1.gameObject.SetActive(false);
            custo1.gameObject.SetActive(false);
            unlock1.gameObject.SetActive(true);

        }

        if (shurikenDoisUnlocked == 1)
        {
            
            buy2.gameObject.SetActive(false);
            custo2.gameObject.SetActive(false);
            unlock2.gameObject.SetActive(true);

        }

        if (shurikenTresUnlocked == 1)
        {
           
            buy3.gameObject.SetActive(false);
            custo3.gameObject.SetActive(false);
            unlock3.gameObject.SetActive(true);

        }

         // Each index has its own check that leaves one highlight on. A value outside 0 to 3
         // leaves whatever highlights were last set.
         if (tiroSelecionado == 0)
        {
            
            selected0.gameObject.SetActive(true);
            selected1.gameObject.SetActive(false);
            selected2.gameObject.SetActive(false);
            selected3.gameObject.SetActive(false);
        }

        if (tiroSelecionado == 1)
        {
            
            selected1.gameObject.SetActive(true);
            selected0.gameObject.SetActive(false);
            selected2.gameObject.SetActive(false);
            selected3.gameObject.SetActive(false);
        }

        if (tiroSelecionado == 2)
        {
            
            selected2.gameObject.SetActive(true);
            selected0.gameObject.SetActive(false);
            selected1.gameObject.SetActive(false);
            selected3.gameObject.SetActive(false);
        }

         if (tiroSelecionado == 3)
        {
           
            selected3.gameObject.SetActive(true);
            selected1.gameObject.SetActive(false);
            selected2.gameObject.SetActive(false);
            selected0.gameObject.SetActive(false);
        }





    }

    /// <summary>
    /// No saving happens here; the shop relies on the per-frame writes in Update.
    /// </summary>
    public void QuitToMainMenu()
    {

        SceneManager.LoadScene(goToMainMenu);
    }

    /// <summary>
    /// Example: with coins 500, price 200 and level 2, coins become 300, the level becomes 3 and
    /// the next price is 400. The level cap is checked after affordability, so at level 7 a click
    /// changes nothing even with enough coins.
    /// </summary>
    public void AddMultiplicadorScore()
    {
        if (coins >= custoDoubleScore)
        {
            if (multiplicadorScore < 7)
            {
                coins -= custoDoubleScore;
                multiplicadorScore++;
                coinsGastas += custoDoubleScore;
                custoDoubleScore = custoDoubleScore + 200;
                powerupUpgradeAchiv++;
            }
        }
    }

    /// <summary>
    /// Same rule for the coin multiplier, on its own price track saved under
    /// CustoMultiplicadorCoins.
    /// </summary>
    public void AddMultiplicadorCoins()
    {
        if (coins >= custoDoubleCoins)
        {
            if (multiplicadorCoins < 7)
            {
                coins -= custoDoubleCoins;
                multiplicadorCoins++;
                coinsGastas += custoDoubleCoins;
                custoDoubleCoins = custoDoubleCoins + 200;
                powerupUpgradeAchiv++;
            }
        }
    }

    /// <summary>
    /// Adds one second per purchase up to 10. From a length of 5, five purchases reach the cap and
    /// light bars 1 to 5, costing 200 more each time.
    /// </summary>
    public void AddTempoPowerUps()
    {
        if (coins >= custoPowerUpTime)
        {
            if (powerUpLenght < 10)
            {
                coins -= custoPowerUpTime;
                powerUpLenght +=1;
                coinsGastas += custoPowerUpTime;
                custoPowerUpTime = custoPowerUpTime + 200;
                powerupUpgradeAchiv++;
            }
        }
    }

    /// <summary>
    /// The two tabs show one group of buttons and hide the other, so only upgrades or only
    /// shurikens are visible at a time.
    /// </summary>
    public void PowerUpTab()
    {
        maisCoins.gameObject.SetActive(true);
        maisScore.gameObject.SetActive(true);
        maisTempo.gameObject.SetActive(true);

        shuriken_0.gameObject.SetActive(false);
        shuriken_1.gameObject.SetActive(false);
        shuriken_2.gameObject.SetActive(false);
        shuriken_3.gameObject.SetActive(false);

    }

    public void CosmeticTab()
    {
        maisCoins.gameObject.SetActive(false);
        maisScore.gameObject.SetActive(false);
        maisTempo.gameObject.SetActive(false);

        shuriken_0.gameObject.SetActive(true);
        shuriken_1.gameObject.SetActive(true);
        shuriken_2.gameObject.SetActive(true);
        shuriken_3.gameObject.SetActive(true);

    }

    /// <summary>
    /// The default shuriken needs no unlock, so it can always be selected.
    /// </summary>
    public void SelectedZero()
    {
        tiroSelecionado = 0;

    }
       /// <summary>
       /// Selection is refused unless the flag is exactly 1. The highlight follows on the next
       /// Update.
       /// </summary>
       public void SelectedOne()
    {
        if(shurikenUmUnlocked == 1)
        {
        tiroSelecionado = 1;
        }

    }
       public void SelectedTwo()
    {
        if(shurikenDoisUnlocked == 1)
        {
        tiroSelecionado = 2;
        }

    }
       public void SelectedThree()
    {
        if(shurikenTresUnlocked == 1)
        {
        tiroSelecionado = 3;
        }

    }

    /// <summary>
    /// A purchase goes through only when the shuriken is locked and affordable. It then deducts the
    /// price, counts the spend and the cosmetic, marks it owned and selects it, updating buttons
    /// and highlights at once instead of waiting for Update.
    /// </summary>
    public void ShurikenOne()
    {
        if (shurikenUmUnlocked == 0)
        {
            if (coins >= custoShurikenOne)
            {
                coins -= custoShurikenOne;
                buy1.gameObject.SetActive(false);
                custo1.gameObject.SetActive(false);
                unlock1.gameObject.SetActive(true);
                coinsGastas += custoShurikenOne;
                cosmeticsAchiv++;
                tiroSelecionado = 1;
                shurikenUmUnlocked = 1;
                selected1.gameObject.SetActive(true);
                selected0.gameObject.SetActive(false);
                selected2.gameObject.SetActive(false);
                selected3.gameObject.SetActive(false);
            }


        }

    }
    /// <summary>
    /// Same purchase flow as ShurikenOne, for the second shuriken and its own price and flag.
    /// </summary>
    public void ShurikenTwo()
    {
        if (shurikenDoisUnlocked == 0)
        {
            if (coins >= custoShurikenTwo)
            {
                coins -= custoShurikenTwo;
                buy2.gameObject.SetActive(false);
                custo2.gameObject.SetActive(false);
                unlock2.gameObject.SetActive(true);
                coinsGastas += custoShurikenTwo;
                cosmeticsAchiv++;
                tiroSelecionado = 2;
                shurikenDoisUnlocked = 1;
                selected2.gameObject.SetActive(true);
                selected0.gameObject.SetActive(false);
                selected1.gameObject.SetActive(false);
                selected3.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same purchase flow again, for the third shuriken.
    /// </summary>
    public void ShurikenThree()
    {
        if (shurikenTresUnlocked == 0)
        {
            if (coins >= custoShurikenThree)
            {
                coins -= custoShurikenThree;
                buy3.gameObject.SetActive(false);
                custo3.gameObject.SetActive(false);
                unlock3.gameObject.SetActive(true);
                coinsGastas += custoShurikenThree;
                cosmeticsAchiv++;
                tiroSelecionado = 3;
                shurikenTresUnlocked = 1;
                selected3.gameObject.SetActive(true);
                selected1.gameObject.SetActive(false);
                selected2.gameObject.SetActive(false);
                selected0.gameObject.SetActive(false);
            }
        }

    }

}
