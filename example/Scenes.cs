using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: the game's five scenes, registered by name, each building its objects and
/// setting its scripts' fields as the editor's scene files and Inspector would.
/// </summary>
public static class Scenes
{
    /// <summary>The mixer asset: one for the whole program, with "Master" exposed at 0 dB.</summary>
    public static readonly AudioMixer mixer = new AudioMixer("Master");
    const int groundLayer = 8;

    /// <summary>
    /// The buttons that sit on another object than their script's, as in the scenes: the script's
    /// field that holds that object. A button can be pressed only while its object shows.
    /// </summary>
    public static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        ["Achievements.KillEnemies"] = "collectEnemies", ["Achievements.CollectCoins"] = "collectCoins",
        ["Achievements.GetScore"] = "collectScore", ["Achievements.CollectPowerUps"] = "collectPowerups",
        ["Achievements.UpgradePowerUps"] = "collectPowerUpgrades", ["Achievements.CoinsSpent"] = "collectCoinsGastas",
        ["Achievements.CosmeticItems"] = "collectCosmetic",
        ["PauseMenu.PauseGame"] = "pauseButton", ["PauseMenu.ResumeGame"] = "pauseMenu",
        ["PauseMenu.RestartGame"] = "pauseMenu", ["PauseMenu.QuitToMainMenu"] = "pauseMenu",
        ["Shop.AddMultiplicadorScore"] = "maisScore", ["Shop.AddMultiplicadorCoins"] = "maisCoins", ["Shop.AddTempoPowerUps"] = "maisTempo",
        ["Shop.ShurikenOne"] = "buy1", ["Shop.ShurikenTwo"] = "buy2", ["Shop.ShurikenThree"] = "buy3",
        ["Shop.SelectedZero"] = "shuriken_0", ["Shop.SelectedOne"] = "shuriken_1",
        ["Shop.SelectedTwo"] = "shuriken_2", ["Shop.SelectedThree"] = "shuriken_3",
        ["MainMenu.Mute"] = "somON", ["MainMenu.Unmute"] = "somOFF", ["PauseMenu.Mute"] = "somON", ["PauseMenu.Unmute"] = "somOFF",
    };

    public static void Register()
    {
        SceneManager.AddToBuildSettings("MainMenu", BuildMainMenu);
        SceneManager.AddToBuildSettings("Tutorial", () => Make("Tutorial").AddComponent<Tutorial>().goToMainMenu = "MainMenu");
        SceneManager.AddToBuildSettings("Shop", BuildShop);
        SceneManager.AddToBuildSettings("Achievements", BuildAchievements);
        SceneManager.AddToBuildSettings("Game", BuildGame);
    }

    static void BuildMainMenu()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.goToPlayLevel = "Game";
        menu.goToTutorial = "Tutorial";
        menu.goToStore = "Shop";
        menu.goToAchievements = "Achievements";
        menu.source = menu.gameObject.AddComponent<AudioSource>();
        menu.pressPlay = new AudioClip { name = "pressPlay" };
        menu.am = Audio();
        menu.somON = Make("somON");
        menu.somOFF = Make("somOFF");
    }

    static void BuildShop()
    {
        Shop shop = Make("Shop").AddComponent<Shop>();
        shop.goToMainMenu = "MainMenu";
        shop.multiplicadorScore = 2;
        shop.multiplicadorCoins = 2;
        shop.powerUpLenght = 5;
        shop.custoShurikenOne = 500;
        shop.custoShurikenTwo = 1000;
        shop.custoShurikenThree = 1500;
        shop.totalCoins = Label("totalCoins");
        // Power-up tab: each upgrade with its price and six bars, bar 0 being the base level.
        foreach (string kind in new[] { "s", "c", "t" })
        {
            GameObject item = Make(kind == "s" ? "maisScore" : kind == "c" ? "maisCoins" : "maisTempo");
            Set(shop, item.name, item);
            Set(shop, "custo" + kind.ToUpper(), Label("custo" + kind.ToUpper(), item.transform));
            for (int i = 0; i <= 5; i++)
                Set(shop, "barra" + i + "_" + kind, Icon("barra" + i + "_" + kind, item.transform, i == 0));
        }
        // Cosmetic tab: the four shuriken skins, each but the first with a buy button, a price and
        // an unlocked badge.
        int[] prices = { 0, shop.custoShurikenOne, shop.custoShurikenTwo, shop.custoShurikenThree };
        for (int i = 0; i <= 3; i++)
        {
            GameObject item = Make("shuriken_" + i, active: false);
            Set(shop, item.name, item);
            Set(shop, "selected" + i, Icon("selected" + i, item.transform, false));
            if (i == 0) continue;
            Set(shop, "buy" + i, Icon("buy" + i, item.transform));
            Text price = Label("custo" + i, item.transform);
            price.text = "" + prices[i];
            Set(shop, "custo" + i, price.gameObject);
            Set(shop, "unlock" + i, Icon("unlock" + i, item.transform, false));
        }
    }

    static void BuildAchievements()
    {
        Achievements a = Make("Achievements").AddComponent<Achievements>();
        a.goToMainMenu = "MainMenu";
        a.enemiesForNextAchiv = 20;
        a.coinsForNextAchiv = 25;
        a.scoreForNextAchiv = 1000;
        a.powerUpsForNextAchiv = 15;
        a.powerUpsUpgradedNextAchiv = 5;
        a.coinsSpentForNextAchiv = 300;
        a.cosmeticItemsCollectedForNextAchiv = 3;
        // Progress and goal texts, and the claim boxes, hidden.
        foreach (FieldInfo f in typeof(Achievements).GetFields())
            if (f.FieldType == typeof(Text))
                f.SetValue(a, Label(f.Name));
            else if (f.FieldType == typeof(Image))
                f.SetValue(a, Icon(f.Name, null, false));
    }

    static void BuildGame()
    {
        // The view, with the points that move along with it.
        GameObject view = Make("Main Camera");
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        Transform generationPoint = Make("GenerationPoint", 14, 0, view.transform).transform;
        Make("PlatformDestructionPoint", -14, 0, view.transform);
        GameObject killbox = Make("Killbox", 0, -8, view.transform);
        killbox.tag = "Killbox";
        Box(killbox, 60, 1, true);

        GameObject start = Make("StartPlatform", 0, -4.5f);
        start.tag = "Plataformas";
        start.layer = groundLayer;
        Box(start, 24, 1, false);

        GameObject player = Make("Player", 0, -3);
        player.tag = "Player";
        Box(player, 1, 2, false);
        player.AddComponent<Rigidbody2D>().gravityScale = 3;
        player.AddComponent<Animator>();
        CharMovement cm = player.AddComponent<CharMovement>();
        Set(cm, "speed", 7f);
        cm.speedMultiplier = 1.1f;
        cm.speedIncreaseMilestone = 50;
        Set(cm, "jumpForce", 15f);
        cm.groundCheck = Make("GroundCheck", 0, -4, player.transform).transform;
        cm.groundCheckRadius = 0.1f;
        Set(cm, "whatIsGround", (LayerMask)(1 << groundLayer));
        Set(cm, "shootPoint", Make("ShootPoint", 1, -2, player.transform).transform);
        Set(cm, "tiro", new[] { Shuriken(0), Shuriken(1), Shuriken(2), Shuriken(3) });
        Set(cm, "speedTiro", 15);
        Set(cm, "playerProjectilesPool", Make("ProjectilePool").transform);
        cm.vidas = 3;
        cm.vida1 = Make("vida1");
        cm.vida2 = Make("vida2");
        cm.vida3 = Make("vida3");
        cm.source = player.AddComponent<AudioSource>();
        cm.shoot = new AudioClip { name = "shoot" };
        cm.jump = new AudioClip { name = "jump" };
        Set(view.AddComponent<CameraController>(), "myChar", cm);

        PlatformGenerator pg = Make("PlatformGenerator", 12, -4.5f).AddComponent<PlatformGenerator>();
        Set(pg, "generationPoint", generationPoint);
        Set(pg, "distanceBetweenMin", 3f);
        Set(pg, "distanceBetweenMax", 5f);
        pg.theObjectPools = new[] { Pool(Platform(4), 5), Pool(Platform(7), 5) };
        pg.maxHeightPoint = Make("MaxHeightPoint", 12, -1.5f).transform;
        pg.maxHeightChange = 1.5f;
        pg.powerPool = new[] { Pool(PowerUp("DoubleScore", true, false), 2), Pool(PowerUp("DoubleCoins", false, true), 2) };
        pg.randomCoin = 50;
        pg.randomEnemy = 30;
        pg.powerUpSpawnRate = 20;
        pg.powerUpHeigth = 2.5f;

        GameObject coin = Make("Coin").AsPrefab();
        Box(coin, 0.6f, 0.6f, true);
        coin.AddComponent<CoinScript>().addCoin = 1;
        coin.AddComponent<PlatformDestroyer>();
        CoinGenerator coins = Make("CoinGenerator").AddComponent<CoinGenerator>();
        coins.coinPool = Pool(coin, 15);
        coins.distanceBetweenCoins = 1;

        EnemySpawner enemies = Make("EnemySpawner").AddComponent<EnemySpawner>();
        enemies.enemyPool = new[] { Pool(Enemy("Enemy0", 5), 6), Pool(Enemy("Enemy1", 4), 6) };
        enemies.distanceBetweenEnemies = 1.5f;

        CloudGenerator clouds = Make("CloudGenerator", 0, 3).AddComponent<CloudGenerator>();
        clouds.generationPoint = generationPoint;
        clouds.theObjectPools = new[] { Pool(Cloud("Cloud0"), 3), Pool(Cloud("Cloud1"), 3) };

        // HUD, and the texts of the death and pause panels, hidden with their panels.
        GameObject deathPanel = Make("DeathMenu", active: false);
        GameObject pausePanel = Make("PausePanel", active: false);
        ScoreManager sm = Make("ScoreManager").AddComponent<ScoreManager>();
        sm.pointsPerSecond = 5;
        sm.scoreIncreasing = true;
        sm.scoreText = Label("scoreText");
        sm.highScoreText = Label("highScoreText");
        sm.coinNumberInGame = Label("coinNumberInGame");
        sm.scoreTextDead = Label("scoreTextDead", deathPanel.transform);
        sm.highScoreTextDead = Label("highScoreTextDead", deathPanel.transform);
        sm.coinsDead = Label("coinsDead", deathPanel.transform);
        sm.scorePause = Label("scorePause", pausePanel.transform);
        sm.coinsPause = Label("coinsPause", pausePanel.transform);

        PowerUpManager pum = Make("PowerUpManager").AddComponent<PowerUpManager>();
        pum.power1 = Make("power1", active: false);
        pum.power2 = Make("power2", active: false);

        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        cm.gm = gm;
        gm.platformGenerator = pg.transform;
        gm.cloudGenerator = clouds.transform;
        gm.thePlayer = cm;
        gm.pauseButton = Make("PauseButton");
        gm.score = sm.scoreText.gameObject;
        gm.coinImage = Make("coinImage");
        gm.coinCount = sm.coinNumberInGame.gameObject;
        gm.deathMenu = deathPanel.AddComponent<DeathMenu>();
        gm.deathMenu.goToMainMenu = "MainMenu";
        Set(gm.deathMenu, "source", deathPanel.AddComponent<AudioSource>());
        Set(gm.deathMenu, "pressButton", new AudioClip { name = "pressButton" });

        PauseMenu pm = Make("PauseMenu").AddComponent<PauseMenu>();
        pm.goToMainMenu = "MainMenu";
        pm.pauseMenu = pausePanel;
        pm.pauseButton = gm.pauseButton;
        pm.source = pm.gameObject.AddComponent<AudioSource>();
        pm.pressButton = new AudioClip { name = "pressButton" };
        pm.am = Audio();
        pm.somON = Make("somON");
        pm.somOFF = Make("somOFF");
        pm.vida1 = cm.vida1;
        pm.vida2 = cm.vida2;
        pm.vida3 = cm.vida3;
        pm.score = gm.score;
        pm.coinnumber = gm.coinCount;
        pm.coinimage = gm.coinImage;

        Make("TouchControls").AddComponent<TouchControls>();
        GameObject spikes = Make("Spikes", -6, -3);
        spikes.tag = "Enemy";
        Box(spikes, 1, 1, true);
        spikes.AddComponent<Spikes>();
    }

    static GameObject Platform(float width)
    {
        GameObject p = Make("Platform" + width).AsPrefab();
        p.tag = "Plataformas";
        p.layer = groundLayer;
        Box(p, width, 1, false);
        p.AddComponent<PlatformDestroyer>();
        return p;
    }

    static GameObject PowerUp(string name, bool doubleScore, bool doubleCoins)
    {
        GameObject p = Make(name).AsPrefab();
        Box(p, 1, 1, true);
        PowerUp pickup = p.AddComponent<PowerUp>();
        pickup.doubleScore = doubleScore;
        pickup.doubleCoins = doubleCoins;
        pickup.powerUpLenght = 5;
        p.AddComponent<PlatformDestroyer>();
        return p;
    }

    static GameObject Enemy(string name, int moveSpeed)
    {
        GameObject e = Make(name).AsPrefab();
        e.tag = "Enemy";
        Box(e, 1, 1, true);
        e.AddComponent<Rigidbody2D>().gravityScale = 0;
        e.AddComponent<Enemy>().moveSpeed = moveSpeed;
        e.AddComponent<PlatformDestroyer>();
        return e;
    }

    static GameObject Cloud(string name)
    {
        GameObject c = Make(name).AsPrefab();
        c.AddComponent<PlatformDestroyer>();
        return c;
    }

    static GameObject Shuriken(int skin)
    {
        GameObject s = Make("Shuriken" + skin).AsPrefab();
        s.tag = "Tiro";
        Box(s, 0.5f, 0.5f, true);
        s.AddComponent<Rigidbody2D>().gravityScale = 0;
        TiroScript t = s.AddComponent<TiroScript>();
        t.speed = 20;
        t.target = s.transform;
        return s;
    }

    static ObjectPooling Pool(GameObject prefab, int amount)
    {
        ObjectPooling pool = Make(prefab.name + "Pool").AddComponent<ObjectPooling>();
        pool.pooledObject = prefab;
        pool.poolAmount = amount;
        return pool;
    }

    static AudioManager Audio()
    {
        AudioManager am = Make("AudioManager").AddComponent<AudioManager>();
        Set(am, "audioMixer", mixer);
        return am;
    }

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent = null) => Make(name, parent: parent).AddComponent<Text>();

    static Image Icon(string name, Transform parent, bool active = true) => Make(name, parent: parent, active: active).AddComponent<Image>();

    static void Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>Fills a script's field as the Inspector does, private [SerializeField] ones too.</summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
