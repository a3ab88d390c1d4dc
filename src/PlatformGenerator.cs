/*
 * Lays out platforms ahead of the player. Whenever this object is behind the generation point, it
 * picks a gap, a pool and a clamped height. It places a platform from that pool and may add a
 * mid-gap power-up, coins or enemies. Its own transform is the cursor, left on the last platform's
 * right edge.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{
    [SerializeField] private Transform generationPoint;

    [SerializeField] private float distanceBetween;

    private float platformWidth;

    [SerializeField] private float distanceBetweenMin;
    [SerializeField] private float distanceBetweenMax;
    private int platformSelector;
    private float[] platformWidths;
    public ObjectPooling[] theObjectPools;

    private float minHeight;
    public Transform maxHeightPoint;
    private float maxHeight;

    public float maxHeightChange;
    private float heightChange;

    private CoinGenerator cG;

    private EnemySpawner eS;
    public float randomEnemy;

    public float powerUpSpawnRate;
    public float randomCoin;
    public float powerUpHeigth;

    public ObjectPooling[] powerPool;
    int powerUpSelector;
    // Start is called before the first frame update
    void Start()
    {
        cG = FindObjectOfType<CoinGenerator>();
        eS = FindObjectOfType<EnemySpawner>();

        platformWidths = new float[theObjectPools.Length];

        for (int i = 0; i < theObjectPools.Length; i++)
        {
            // Widths are each prefab's BoxCollider2D size in local units, indexed the same way as
            // the pools.
            platformWidths[i] = theObjectPools[i].pooledObject.GetComponent<BoxCollider2D>().size.x;
        }

        minHeight = transform.position.y;
        maxHeight = maxHeightPoint.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < generationPoint.position.x)
        {
            distanceBetween = Random.Range(distanceBetweenMin, distanceBetweenMax);

            platformSelector = Random.Range(0, theObjectPools.Length);
            powerUpSelector = Random.Range(0, powerPool.Length);

            // The offset lies between -maxHeightChange and +maxHeightChange. With y 2 and a limit
            // of 3 the height is -1 to 5, then it is clamped to minHeight..maxHeight.
            heightChange = transform.position.y + Random.Range(maxHeightChange, -maxHeightChange);

            if (heightChange > maxHeight)
            {
                heightChange = maxHeight;
            } else if (heightChange < minHeight)
            {
                heightChange = minHeight;
            }

            if (Random.Range(0f, 100f) < powerUpSpawnRate)
            {
                GameObject powerUp = powerPool[powerUpSelector].GetPooledObject();

                // This uses the cursor before it moves, so the power-up sits in the middle of the
                // gap, powerUpHeigth above the previous platform's height.
                powerUp.transform.position = transform.position + new Vector3(distanceBetween / 2, powerUpHeigth, 0f);
                powerUp.SetActive(true);
            }

            // Worked example: edge at x 10, width 6, gap 4 moves the cursor to 10 + 3 + 4 = 17,
            // the new platform's center.
            transform.position = new Vector3(transform.position.x + platformWidths[platformSelector] / 2 + distanceBetween, heightChange, transform.position.z);

            GameObject newPlatform = theObjectPools[platformSelector].GetPooledObject();

            newPlatform.transform.position = transform.position;
            newPlatform.transform.rotation = transform.rotation;
            newPlatform.SetActive(true);

            if (Random.Range(0f, 100f) < randomCoin)
            {
                cG.SpawnCoins(new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
            }

            if (Random.Range(0f, 100f) < randomEnemy)
            {
                eS.SpawnEnemies(new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
            }

            // Adding the other half width, 17 + 3 = 20, leaves the cursor on the new right edge
            // for the next placement.
            transform.position = new Vector3(transform.position.x + platformWidths[platformSelector] / 2, transform.position.y, transform.position.z);
        }
    }
}
