/*
 * Plays each job of the game from end to end through Play. Each test opens the main menu with
 * emptied PlayerPrefs, random seed 7 and a fresh console capture, then drives the game with host
 * commands (clicks, keys, waits). It then checks the active scene, which objects are found, HUD
 * texts, PlayerPrefs, and the sound and mixer lines the game writes to the console. PlayerPrefs a
 * test depends on are set after Open, because Open deletes them all. Fly, Coins, Enemies and
 * PickUp put the player and pooled objects where a check needs them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the scenes that the start builds.</summary>
public class JobTests : Play
{
    [Fact]
    public void MainMenuButtonsOpenTheirScenesWithTheButtonSound()
    {
        // Each pass calls Open again, so every button starts from a fresh main menu and an empty
        // console capture.
        foreach (var (button, scene) in new[] { ("PlayGame", "Game"), ("Tutorial", "Tutorial"), ("Shop", "Shop"), ("Achievements", "Achievements") })
        {
            Open("click MainMenu." + button);
            Assert.Equal(scene, Scene);
            // Because output is replaced on each Open, this finds the sound written by this click
            // only.
            Assert.Contains("sound: pressPlay", output.ToString());
        }
    }

    [Fact]
    public void MuteAndUnmuteSetTheMixerAndSwapTheIcons()
    {
        // After opening, "show" runs before the mute click.
        Open("click MainMenu.Mute", "show");
        // -80 dB is the muted level and 0 dB the normal one; Master reads the value back from the
        // mixer.
        Assert.Contains("mixer: Master -80 dB", output.ToString());
        Assert.Equal((-80f, false, true), (Master, Shows("somON"), Shows("somOFF")));
        Do("click MainMenu.Unmute");
        Assert.Equal((0f, true, false), (Master, Shows("somON"), Shows("somOFF")));
        // Alpha6 and Alpha5 are keyboard shortcuts for mute and unmute, checked through the mixer
        // alone.
        Do("key Alpha6");
        Assert.Equal(-80f, Master);
        Do("key Alpha5");
        Assert.Equal(0f, Master);

        // The pause menu in the game scene must give the same mixer level and icon swap as the
        // main menu.
        Do("click MainMenu.PlayGame", "click PauseMenu.Mute");
        Assert.Equal((-80f, false, true), (Master, Shows("somON"), Shows("somOFF")));
        Do("click PauseMenu.Unmute");
        Assert.Equal((0f, true, false), (Master, Shows("somON"), Shows("somOFF")));
    }

    [Fact]
    public void ThePlayerRunsRightFasterAtEachMilestoneAndTheCameraFollowsInXOnly()
    {
        Open("click MainMenu.PlayGame", "wait 0.5");
        Transform view = Camera.main.transform;
        Vector3 player = Player.position, camera = view.position;
        Do("wait 1");
        // The player is expected to run about 7 units in one second; the range allows for frame
        // timing.
        Assert.InRange(Player.position.x - player.x, 6.5f, 7.5f);
        // The last argument is the number of decimal places compared, so the camera must move the
        // same x distance to three places.
        Assert.Equal(Player.position.x - player.x, view.position.x - camera.x, 3);
        Assert.Equal(camera.y, view.position.y);

        // Lifting the player to y 6 with no gravity keeps the track from stopping it at the
        // milestone positions set below.
        Fly();
        Player.position = new Vector3(50.5f, 6);
        Do("wait 0.1");
        // The expected values are 7 raised by a tenth: 7 × 1.1 = 7.7 past x 50, then 7.7 × 1.1 =
        // 8.47 past x 100.
        Assert.Equal(7.7f, Player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Player.position = new Vector3(100.5f, 6);
        Do("wait 0.1");
        Assert.Equal(8.47f, Player.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void JumpFromTheGroundThenOnceMoreInTheAirButNotThrice()
    {
        Open("click MainMenu.PlayGame", "wait 0.5", "click TouchControls.Jump");
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        // A jump sets an upward speed between 13 and 15.
        Assert.InRange(body.velocity.y, 13, 15);
        Do("wait 0.3", "click TouchControls.Jump");
        Assert.InRange(body.velocity.y, 13, 15);
        Do("wait 0.3", "click TouchControls.Jump");
        // After 0.3 s of falling, the third press leaves a speed of 0 to 8 instead of a fresh 13
        // to 15, so no new jump was given.
        Assert.InRange(body.velocity.y, 0, 8);
        // Split yields one more piece than there are matches, so subtracting one counts the jump
        // sound lines; three are expected, one per press.
        Assert.Equal(3, output.ToString().Split("sound: jump").Length - 1);
    }

    [Fact]
    public void AShurikenOfTheSelectedSkinFliesSpinsIsPutAwayAndKillsAnEnemy()
    {
        Open();
        // The skin is chosen after Open, since Open deletes all PlayerPrefs, and before the game
        // scene starts so the run reads it.
        PlayerPrefs.SetInt("ShurikenSelecionado", 1);
        Do("click MainMenu.PlayGame", "wait 0.5", "click TouchControls.Shoot", "wait 0.2");
        TiroScript shuriken = Find<TiroScript>();
        // "(Clone)" comes from Instantiate, which shows the shuriken is a copy of the prefab for
        // skin 1.
        Assert.Equal("Shuriken1(Clone)", shuriken.name);
        Assert.Equal("ProjectilePool", shuriken.transform.parent.name);
        Assert.True(shuriken.transform.position.x > Player.position.x + 2);
        // A z rotation different from the identity's shows the shuriken has turned while flying.
        Assert.NotEqual(Quaternion.identity.z, shuriken.transform.rotation.z);
        Assert.Contains("sound: shoot", output.ToString());
        Do("wait 1");
        // Find only sees active objects, so null means the shuriken was put away after one second.
        Assert.Null(Find<TiroScript>());
        // The shuriken stays in the pool, which still holds five children.
        Assert.Equal(5, shuriken.transform.parent.childCount);

        // From the ground, at a trio placed as PlatformGenerator places one on the player's platform.
        Do("click PauseMenu.PauseGame", "click PauseMenu.RestartGame", "wait 0.3");
        // The restart leaves the player on the ground, so the shots start from standing.
        Assert.True(Find<CharMovement>().grounded);
        // The enemy trio is placed 8 units ahead of the player and 1 unit up, relative to the
        // start platform.
        Find<EnemySpawner>().SpawnEnemies(GameObject.Find("StartPlatform").transform.position + new Vector3(Player.position.x + 8, 1));
        float score = Find<ScoreManager>().scoreCount;
        Do("click TouchControls.Shoot", "wait 0.4", "click TouchControls.Shoot", "wait 0.3");
        // The range covers the points for the kills plus about 0.7 s of running score at 5 a
        // second.
        Assert.InRange(Find<ScoreManager>().scoreCount - score, 20, 24);
        // Two kills are saved to InimigosTotal, and the player keeps all 3 lives.
        Assert.Equal((2, 3), (PlayerPrefs.GetInt("InimigosTotal"), Find<CharMovement>().vidas));
    }

    [Fact]
    public void TheTrackComesFromThePoolsWithinItsLimitsAndGoesBackBehindTheView()
    {
        Open("click MainMenu.PlayGame");
        Fly();
        // The HashSet collects every distinct platform object seen during the run, so its count
        // shows how many objects the pools made.
        var platforms = new System.Collections.Generic.HashSet<PlatformDestroyer>();
        bool arcs = false, trios = false, powerUps = false, clouds = false;
        // 200 waits of 0.1 s give 20 s of flight at speed 7, about 140 units of track.
        for (int i = 0; i < 200; i++)
        {
            Do("wait 0.1");
            var now = Object.FindObjectsOfType<PlatformDestroyer>();
            // Only objects tagged "Plataformas" count as track; clouds and other objects that have
            // a PlatformDestroyer are left out.
            var track = now.Where(p => p.tag == "Plataformas").OrderBy(p => p.transform.position.x).ToArray();
            platforms.UnionWith(track);
            for (int j = 1; j < track.Length; j++)
            {
                // The gap runs from the right edge of one platform to the left edge of the next;
                // rise is the height change between their centres.
                float gap = Left(track[j]) - Right(track[j - 1]), rise = track[j].transform.position.y - track[j - 1].transform.position.y;
                Assert.InRange(gap, 3, 5);
                Assert.InRange(rise, -1.5f, 1.5f);
                Assert.InRange(track[j].transform.position.y, -4.5f, -1.5f);
            }
            // No object may stay more than 0.2 units left of the destruction point, so objects
            // behind the view are put away each wait.
            Assert.All(now, p => Assert.True(p.transform.position.x >= GameObject.Find("PlatformDestructionPoint").transform.position.x - 0.2f));
            arcs |= Object.FindObjectsOfType<CoinScript>().Length >= 5;
            trios |= Object.FindObjectsOfType<Enemy>().Length >= 3;
            powerUps |= Find<PowerUp>() != null;
            // A cloud only counts if it sits at exactly y 3.
            clouds |= now.Any(p => p.name.StartsWith("Cloud") && p.transform.position.y == 3);
        }
        // Arcs of five coins, enemy trios, pickups and clouds must each appear at least once
        // during the run.
        Assert.Equal((true, true, true, true), (arcs, trios, powerUps, clouds));
        Assert.Contains(platforms, p => p.name == "Platform4(Clone)");
        Assert.Contains(platforms, p => p.name == "Platform7(Clone)");
        // With at most ten distinct platform objects in 20 s of track, platforms are being reused.
        Assert.InRange(platforms.Count, 2, 10);
        Assert.True(Find<PlatformGenerator>().transform.position.x > 150); // more than ten platforms: the pools were reused
    }

    /// <summary>
    /// The left and right edges are the centre x minus or plus half the box width; both need a
    /// BoxCollider2D on the object.
    /// </summary>
    static float Left(Component p) => p.transform.position.x - p.GetComponent<BoxCollider2D>().size.x / 2;
    static float Right(Component p) => p.transform.position.x + p.GetComponent<BoxCollider2D>().size.x / 2;

    [Fact]
    public void ScoreGrowsTheHighScoreIsSavedAndCoinsCountOnTheHud()
    {
        Open("click MainMenu.PlayGame", "wait 1");
        ScoreManager sm = Find<ScoreManager>();
        // One second at 5 points a second gives about 5.
        Assert.InRange(sm.scoreCount, 4.5f, 5.5f);
        // The high score starts empty after Open, so the first run's score becomes the high score.
        Assert.Equal(sm.scoreCount, PlayerPrefs.GetFloat("HighScore"));
        // The HUD shows the score rounded to a whole number.
        Assert.Equal("Score: 5", Text("scoreText"));
        Assert.Equal("High Score: 5", Text("highScoreText"));
        // The coin arc is placed 3 units ahead of the player and 1.5 units lower, and two of its
        // coins are picked up.
        Coins();
        Do("wait 0.5");
        Assert.Equal(2, sm.coinCountInGame);
        Assert.Equal(": 2", Text("coinNumberInGame"));
    }

    [Fact]
    public void PowerUpsMultiplyScoreOrCoinsForTheirTimeShowTheirIconAndAreCounted()
    {
        Open("click MainMenu.PlayGame", "wait 0.2");
        Fly();
        ScoreManager sm = Find<ScoreManager>();
        PickUp(0);
        Do("wait 0.3");
        // Pickup 0 doubles the points per second from 5 to 10 and shows the power1 icon, not
        // power2.
        Assert.Equal((10f, true, false), (sm.pointsPerSecond, Shows("power1"), Shows("power2")));
        // ContadorPower counts the pickups collected.
        Assert.Equal(1, PlayerPrefs.GetInt("ContadorPower"));
        Do("wait 5");
        // Five seconds is the default power-up time (the shop starts at 5), after which the rate
        // goes back to 5 and the icon hides.
        Assert.Equal((5f, false), (sm.pointsPerSecond, Shows("power1")));

        PickUp(1);
        Do("wait 0.3");
        Assert.True(Shows("power2"));
        // The flying player is lowered by 7.5, from y 6 to -1.5, before the coin arc is placed.
        Player.position += new Vector3(0, -7.5f);
        Coins();
        Do("wait 0.5");
        // Two coins counted double under pickup 1 give 4, against 2 without it.
        Assert.Equal(4, sm.coinCountInGame);
        Assert.Equal(2, PlayerPrefs.GetInt("ContadorPower"));

        // Pickups while another power-up runs double the normal rate, not the raised one.
        Fly();
        PickUp(0);
        Do("wait 0.3");
        // A second pickup of the same kind during the first still gives 10, not 20.
        PickUp(0);
        Do("wait 0.3");
        Assert.Equal(10f, sm.pointsPerSecond);
    }

    [Fact]
    public void EnemiesMoveLeftCostLivesAndTheLastLifeOrTheKillboxEndsTheRun()
    {
        Open("click MainMenu.PlayGame", "wait 0.2");
        Fly();
        // The coins go before the enemy trio so the trio is placed relative to the same flying
        // position.
        Coins();
        Enemies();
        Do("wait 0.1");
        Enemy enemy = Find<Enemy>();
        float x = enemy.transform.position.x;
        Do("wait 0.1");
        // Enemies move left at speed 5.
        Assert.Equal(-5, enemy.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(enemy.transform.position.x < x);
        Do("wait 1");
        // The trio costs lives down to 1, and only the vida1 icon stays shown.
        Assert.Equal((1, true, false, false), (Find<CharMovement>().vidas, Shows("vida1"), Shows("vida2"), Shows("vida3")));
        float score = Find<ScoreManager>().scoreCount;
        Enemies();
        Do("wait 1");
        // A second trio takes the last life and opens the death menu.
        Assert.True(Shows("DeathMenu"));
        // The death menu hides the HUD, the pause button and the player.
        Assert.False(Shows("scoreText") || Shows("PauseButton") || Shows("coinImage") || Shows("coinNumberInGame") || Shows("vida1") || Shows("Player"));
        Do("click PauseMenu.PauseGame", "click PauseMenu.QuitToMainMenu");
        // Quitting saves the run's 2 coins to both the spending total and the achievement total.
        Assert.Equal(2, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalCoinsAchiv"));
        // The total score may be up to one point above the score read before the second trio,
        // since the run kept scoring until death.
        Assert.InRange(PlayerPrefs.GetFloat("ScoreTotal"), score, score + 1);

        // With no Fly, the player falls into the killbox within 4 s, which ends the run with all 3
        // lives left.
        Open("click MainMenu.PlayGame", "wait 4");
        Assert.True(Shows("DeathMenu"));
        Assert.Equal(3, Find<GameManager>().thePlayer.vidas);
    }

    [Fact]
    public void DeathMenuRestartsTheRunInPlaceOrQuitsToTheMainMenu()
    {
        Open("click MainMenu.PlayGame", "wait 0.2");
        Enemies();
        Do("wait 4");
        // The trio leaves 1 life, so the run is still going when the restart is clicked.
        Assert.Equal(1, Find<GameManager>().thePlayer.vidas);
        Do("click DeathMenu.RestartGame", "wait 0.2");
        Assert.Equal("Game", Scene);
        Assert.False(Shows("DeathMenu"));
        // The restart puts the player back near x 0 in the same scene.
        Assert.InRange(Player.position.x, 0, 2);
        Assert.Equal(3, Find<CharMovement>().vidas);
        Assert.True(Shows("vida1") && Shows("vida2") && Shows("vida3") && Shows("scoreText"));
        Assert.InRange(Find<ScoreManager>().scoreCount, 0, 1.5f);
        // The platform generator is reset to near the start instead of staying ahead of the old
        // run.
        Assert.InRange(Find<PlatformGenerator>().transform.position.x, 12, 30);
        Assert.Contains("sound: pressButton", output.ToString());
        // Waiting 4 s lets the new run end in the killbox, which shows the death menu for its quit
        // button.
        Do("wait 4", "click DeathMenu.QuitToMainMenu");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PauseStopsTimeAndHidesTheHudUntilResumeAndRestartOrQuitFromIt()
    {
        Open("click MainMenu.PlayGame", "wait 0.5");
        Enemies();
        Do("wait 0.2", "click PauseMenu.PauseGame");
        float x = Player.position.x, score = Find<ScoreManager>().scoreCount;
        Do("wait 1");
        // With time stopped, neither position nor score changes during a second of waiting.
        Assert.Equal((x, score), (Player.position.x, Find<ScoreManager>().scoreCount));
        Assert.True(Shows("PausePanel") && !Shows("scoreText") && !Shows("vida1") && !Shows("PauseButton"));
        Do("click PauseMenu.ResumeGame");
        // After resuming, the HUD is back with two life icons, because the trio already took one
        // life before the pause.
        Assert.True(!Shows("PausePanel") && Shows("scoreText") && Shows("vida1") && Shows("vida2") && !Shows("vida3") && Shows("PauseButton"));
        Do("wait 0.3");
        Assert.True(Player.position.x > x);
        Assert.Equal((1, true, false), (Find<CharMovement>().vidas, Shows("vida1"), Shows("vida2")));

        Do("click PauseMenu.PauseGame", "click PauseMenu.RestartGame");
        // A restart from the pause menu sets the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(Player.position.x, 0, 0.5f);
        Coins();
        Do("wait 0.5", "click PauseMenu.PauseGame", "click PauseMenu.QuitToMainMenu");
        // Quitting from the pause menu also restores the time scale and saves the two coins.
        Assert.Equal(("MainMenu", 1f, 2), (Scene, Time.timeScale, PlayerPrefs.GetInt("TotalCoins")));
        Assert.True(PlayerPrefs.GetFloat("ScoreTotal") > 0);
    }

    [Fact]
    public void SpikesMoveUpAndDownBetweenTheirHeights()
    {
        Open("click MainMenu.PlayGame");
        // low starts at 0 and high at -10, so the first spike height replaces both.
        float low = 0, high = -10;
        // 60 samples 0.1 s apart cover 6 s of the spikes' motion.
        for (int i = 0; i < 60; i++)
        {
            Do("wait 0.1");
            float y = GameObject.Find("Spikes").transform.position.y;
            (low, high) = (System.Math.Min(low, y), System.Math.Max(high, y));
        }
        // The lowest and highest heights seen must fall near -3.5 and -2 respectively.
        Assert.InRange(low, -3.65f, -3.5f);
        Assert.InRange(high, -2.1f, -1.98f);
    }

    [Fact]
    public void ShopUpgradesCostRiseStopAtTheirCapsLightTheirBarsAndReachTheGame()
    {
        Open();
        PlayerPrefs.SetInt("TotalCoins", 10000);
        Do("click MainMenu.Shop");
        Shop shop = Find<Shop>();
        // The first score upgrade costs 200, raises the multiplier from 2 to 3 and shows the next
        // price of 400.
        Do("click Shop.AddMultiplicadorScore");
        Assert.Equal((9800, 3, "400"), (shop.coins, shop.multiplicadorScore, Text("custoS")));
        Assert.True(Shows("barra1_s") && !Shows("barra2_s"));
        // Six more clicks each go past the caps; the extra clicks are refused without charging.
        foreach (string upgrade in new[] { "AddMultiplicadorScore", "AddMultiplicadorCoins", "AddTempoPowerUps" })
            for (int i = 0; i < 6; i++)
                Do("click Shop." + upgrade);
        // Multipliers stop at 7 and the power-up time at 10 s, five steps each from 2, 2 and 5.
        Assert.Equal((7, 7, 10f), (shop.multiplicadorScore, shop.multiplicadorCoins, shop.powerUpLenght));
        // Five steps at prices rising by 200 cost 200 + 400 + 600 + 800 + 1000 = 3000 for each
        // upgrade.
        Assert.Equal(10000 - 3 * 3000, shop.coins);
        Assert.True(Shows("barra5_s") && Shows("barra5_c") && Shows("barra5_t"));
        // Coins spent and upgrade counts are saved for the achievements: 9000 coins and 15
        // upgrades.
        Assert.Equal((9000, 15), (PlayerPrefs.GetInt("CoinsGastas"), PlayerPrefs.GetInt("PowerupUpgradeNumber")));

        Do("click Shop.QuitToMainMenu", "click MainMenu.PlayGame", "wait 0.2");
        Assert.Equal((7, 7), (Find<PowerUpManager>().multiplicadorScore, Find<PowerUpManager>().multiplicadorCoins));
        Fly();
        PickUp(0);
        Do("wait 0.3");
        // The upgraded power-up lasts 10 s; after 0.3 s its counter is still between 9.5 and 10.
        Assert.InRange(Find<PowerUpManager>().powerupLenghtCounter, 9.5f, 10);
        // The score power-up now multiplies the base 5 points a second by 7, giving 35.
        Assert.Equal(35, Find<ScoreManager>().pointsPerSecond);
    }

    [Fact]
    public void ShopUpgradesAreRefusedWhenCoinsAreShort()
    {
        Open();
        // 199 is one coin short of the cheapest upgrade price of 200.
        PlayerPrefs.SetInt("TotalCoins", 199);
        Do("click MainMenu.Shop", "click Shop.AddMultiplicadorScore", "click Shop.AddMultiplicadorCoins", "click Shop.AddTempoPowerUps", "click Shop.CosmeticTab", "click Shop.ShurikenOne");
        Shop shop = Find<Shop>();
        // Every click was refused: the coins and all default levels are unchanged, and the first
        // skin stays locked.
        Assert.Equal((199, 2, 2, 5f, 0), (shop.coins, shop.multiplicadorScore, shop.multiplicadorCoins, shop.powerUpLenght, shop.shurikenUmUnlocked));
        Assert.Equal("x 199", Text("totalCoins"));
    }

    [Fact]
    public void ThePowerUpTimePriceIsKeptWhenTheShopOpensAgain()
    {
        Open();
        PlayerPrefs.SetInt("TotalCoins", 1000);
        Do("click MainMenu.Shop", "click Shop.AddTempoPowerUps", "click Shop.QuitToMainMenu", "click MainMenu.Shop");
        // After one 200-coin purchase, reopening the shop still shows the next price of 400.
        Assert.Equal("400", Text("custoT"));
        Do("click Shop.AddTempoPowerUps");
        // The second purchase is charged at 400, not 200 again.
        Assert.Equal(1000 - 200 - 400, Find<Shop>().coins);
    }

    [Fact]
    public void ShopSkinsUnlockOnceSelectOnlyWhenUnlockedAndArmTheNextRun()
    {
        Open();
        PlayerPrefs.SetInt("TotalCoins", 3000);
        Do("click MainMenu.Shop");
        // The shop opens on the power-up tab, so its items show and the skins do not.
        Assert.True(Shows("maisScore") && !Shows("shuriken_2"));
        Do("click Shop.CosmeticTab", "click Shop.SelectedTwo");
        Assert.Equal("1000", Text("custo2"));
        Assert.True(!Shows("maisScore") && Shows("shuriken_2") && Shows("buy2") && Shows("selected0") && !Shows("selected2"));
        // The first click buys skin 2 for 1000; the second only selects it and charges nothing.
        Do("click Shop.ShurikenTwo", "click Shop.ShurikenTwo");
        Shop shop = Find<Shop>();
        // CosmeticAchiv counts skins bought, for the achievements.
        Assert.Equal((2000, 2, 1), (shop.coins, shop.tiroSelecionado, PlayerPrefs.GetInt("CosmeticAchiv")));
        Assert.True(Shows("unlock2") && !Shows("buy2") && !Shows("custo2") && Shows("selected2") && !Shows("selected0"));
        Do("click Shop.SelectedZero");
        Assert.True(Shows("selected0") && !Shows("selected2"));
        Do("click Shop.SelectedTwo", "click Shop.PowerUpTab");
        Assert.True(Shows("maisScore") && !Shows("shuriken_2"));

        // The skin selected in the shop decides which shuriken prefab the next run fires.
        Do("click Shop.QuitToMainMenu", "click MainMenu.PlayGame", "click TouchControls.Shoot");
        Assert.Equal("Shuriken2(Clone)", Find<TiroScript>().name);
    }

    [Fact]
    public void AchievementsShowProgressAndClaimsPayAndShowTheNextGoal()
    {
        Open();
        // These counts are set after Open and before the scene is entered, so the achievements
        // screen reads them.
        PlayerPrefs.SetInt("InimigosTotal", 20);
        PlayerPrefs.SetInt("TotalCoinsAchiv", 10);
        PlayerPrefs.SetInt("CosmeticAchiv", 3);
        Do("click MainMenu.Achievements");
        // 10 collected coins against a goal of 25 is shown as progress with no claim button.
        Assert.Equal("10 / 25", Text("coins"));
        Assert.Equal("Kill 20 Enemies  Reward: 25 Coins", Text("enemiesToKill").Replace("\n", " "));
        Assert.True(Shows("collectEnemies") && !Shows("enemies") && Shows("collectCosmetic") && !Shows("collectCoins"));
        // Only one kill claim pays, because 20 kills meet only the goal of 20; the coin claim pays
        // nothing below its goal, giving 25 in all.
        Do("click Achievements.KillEnemies", "click Achievements.KillEnemies", "click Achievements.CollectCoins");
        Assert.Equal(25, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("20 / 40", Text("enemies"));
        Assert.StartsWith("Kill 40 Enemies", Text("enemiesToKill"));
        Assert.False(Shows("collectEnemies"));
        Do("click Achievements.CosmeticItems");
        // Three skins meet the cosmetic goal, which pays 100 (125 - 25).
        Assert.Equal(125, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("3 / 3", Text("cosmeticItemsNr"));

        // Kills that meet the saved goal and the next pay a claim for each, however long the player waits.
        Do("click Achievements.QuitToMainMenu");
        PlayerPrefs.SetInt("InimigosTotal", 60);
        // 60 kills meet the saved goal of 40 and the next of 60, so two of the three clicks pay 25
        // each and the third pays nothing.
        Do("click MainMenu.Achievements", "wait 0.5", "click Achievements.KillEnemies", "click Achievements.KillEnemies", "click Achievements.KillEnemies");
        Assert.Equal(125 + 2 * 25, PlayerPrefs.GetInt("TotalCoins"));
        Assert.StartsWith("Kill 80 Enemies", Text("enemiesToKill"));
    }

    [Fact]
    public void ShopAchievementsAndTutorialGoBackToTheMainMenu()
    {
        // Each scene is opened from a fresh main menu and left by its own quit button.
        foreach (string scene in new[] { "Shop", "Achievements", "Tutorial" })
        {
            Open("click MainMenu." + scene, "click " + scene + ".QuitToMainMenu");
            Assert.Equal("MainMenu", Scene);
        }
    }
}
