/*
 * Checks the rules behind the jobs in JobTests, with the same Play helpers: that each achievement
 * claim pays and moves to its next goal, that platforms stop shurikens, enemies and pickups and
 * any touch puts a pickup away, and that a death brings back the starting speed while a lower
 * score keeps the saved high score.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void EveryAchievementClaimPaysAndShowsItsNextGoalAndUpgradesStopAtFifteen()
    {
        Open();
        // Each count is set right at its first goal so every claim button shows.
        foreach (var (key, value) in new[] { ("TotalCoinsAchiv", 25), ("ContadorPower", 15), ("PowerupUpgradeNumber", 15), ("CoinsGastas", 300) })
            PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetFloat("ScoreTotal", 1000);
        Do("click MainMenu.Achievements");
        Assert.True(Shows("collectCoins") && Shows("collectScore") && Shows("collectPowerups") && Shows("collectPowerUpgrades") && Shows("collectCoinsGastas"));
        Do("click Achievements.CollectCoins", "click Achievements.GetScore", "click Achievements.CollectPowerUps", "click Achievements.UpgradePowerUps", "click Achievements.CoinsSpent");
        Do("click Achievements.UpgradePowerUps", "click Achievements.UpgradePowerUps"); // 15 upgrades meet the goals 5, 10 and 15
        // Seven claims at 25 each: one each for coins, score, power-ups and coins spent, and three
        // for upgrades.
        Assert.Equal(7 * 25, PlayerPrefs.GetInt("TotalCoins"));
        Assert.StartsWith("Collect 50 Coins", Text("coinsToCollect"));
        Assert.StartsWith("Get 2000 Score", Text("scoreToGet"));
        Assert.StartsWith("Catch 30 PowerUps", Text("powerUpsToGet"));
        Assert.StartsWith("Upgrade Your Power Ups 15 Times", Text("upgradesToGet"));
        Assert.StartsWith("Spend 600 Coins", Text("coinsAGastar"));
        // The upgrade goal stays at 15 once reached, while the other goals have doubled.
        Assert.Equal((" 15 / 15 ", "25 / 50", "300 / 600"), (Text("upgrades"), Text("coins"), Text("coinsGastas")));
    }

    [Fact]
    public void PlatformsPutAwayEnemiesAndShurikensAndAnyTouchPutsAwayAPickup()
    {
        Open("click MainMenu.PlayGame", "wait 0.2");
        Fly();
        // A copy of the first platform is placed 5 units ahead of the shoot point to stand in the
        // shuriken's path.
        GameObject wall = Object.Instantiate(Find<PlatformGenerator>().theObjectPools[0].pooledObject);
        wall.transform.position = GameObject.Find("ShootPoint").transform.position + new Vector3(5, 0);
        Do("click TouchControls.Shoot", "wait 0.3");
        Assert.Null(Find<TiroScript>());

        GameObject enemy = Find<EnemySpawner>().enemyPool[0].GetPooledObject();
        GameObject pickup = Find<PlatformGenerator>().powerPool[0].GetPooledObject();
        // The pickup sits between the platform and the enemy, so the enemy moving left meets it
        // before reaching the player.
        enemy.transform.position = wall.transform.position + new Vector3(5, 0);
        pickup.transform.position = wall.transform.position + new Vector3(3, 0);
        enemy.SetActive(true);
        pickup.SetActive(true);
        Do("wait 1");
        // Both objects are put away without the power-up starting.
        Assert.Equal((false, false, false), (enemy.activeSelf, pickup.activeSelf, Find<PowerUpManager>().powerUpActive));
        // A platform removing an enemy does not count as a kill.
        Assert.Equal(0, PlayerPrefs.GetInt("InimigosTotal"));
    }

    [Fact]
    public void ADeathBringsBackTheStartingPaceAndALowerScoreKeepsTheHighScore()
    {
        Open();
        // The high score is set after Open, which empties PlayerPrefs, so the short run below
        // scores less than it.
        PlayerPrefs.SetFloat("HighScore", 100);
        Do("click MainMenu.PlayGame", "wait 0.2");
        Fly();
        // At x 50.5 the player passes the first milestone, so the speed is raised before the
        // death.
        Player.position = new Vector3(50.5f, 6);
        Do("wait 0.1");
        Player.position = GameObject.Find("Killbox").transform.position;
        Do("wait 0.1");
        Assert.True(Shows("DeathMenu"));
        Assert.Equal((100f, "HighScore: 100"), (PlayerPrefs.GetFloat("HighScore"), Text("highScoreTextDead")));
        Do("click DeathMenu.RestartGame", "wait 0.2");
        // After the restart the speed is back to the starting 7, not 7.7.
        Assert.Equal(7, Player.GetComponent<Rigidbody2D>().velocity.x);
    }
}
