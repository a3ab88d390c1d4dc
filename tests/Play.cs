using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, from empty PlayerPrefs and a fixed seed, and plays it.</summary>
public abstract class Play
{
    protected StringWriter output = new StringWriter();

    protected void Open(params string[] commands)
    {
        Host.Open();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        Console.SetOut(output = new StringWriter());
        Do(commands);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Do(command);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static bool Shows(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    protected static float Master => Scenes.mixer.GetFloat("Master", out float db) ? db : float.NaN;

    protected static Transform Player => Find<CharMovement>().transform;

    /// <summary>Lifts the player above the track with no gravity, so that a run lasts.</summary>
    protected static void Fly()
    {
        Player.position = new Vector3(Player.position.x, 6);
        Player.GetComponent<Rigidbody2D>().gravityScale = 0;
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
    }

    /// <summary>Puts a pooled pickup, coin arc or enemy trio where the player runs into it.</summary>
    protected static void PickUp(int power) => Place(Find<PlatformGenerator>().powerPool[power].GetPooledObject(), 1.5f);

    protected static void Coins() => Find<CoinGenerator>().SpawnCoins(Player.position + new Vector3(3, -1.5f));

    protected static void Enemies() => Find<EnemySpawner>().SpawnEnemies(Player.position + new Vector3(4, -1.5f));

    static void Place(GameObject thing, float ahead)
    {
        thing.transform.position = Player.position + new Vector3(ahead, 0);
        thing.SetActive(true);
    }
}
