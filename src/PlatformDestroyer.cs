using UnityEngine;

/// <summary>
/// Once behind the destruction point, the object is deactivated rather than destroyed, which
/// returns it to its pool.
/// </summary>
public class PlatformDestroyer : MonoBehaviour
{
    private GameObject platformDestructionPoint;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object named PlatformDestructionPoint in the scene.
        platformDestructionPoint = GameObject.Find("PlatformDestructionPoint");

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < platformDestructionPoint.transform.position.x)
        {
            gameObject.SetActive(false);
        }
    }
}
