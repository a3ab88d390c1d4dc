/*
 * Each frame, sets the object's horizontal velocity leftward; a trigger contact tagged "Tiro" adds
 * pointsPerKill to the scene's ScoreManager and deactivates it, while one tagged "Plataformas"
 * only deactivates it.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    Rigidbody2D myRigidbody2D;

    ScoreManager sm;
    public int moveSpeed = 5;

    [Header("Score")]
    [SerializeField] int pointsPerKill = 10;

    void Start()
    {
        sm = FindObjectOfType<ScoreManager>();
        myRigidbody2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only x is replaced; y is carried over so gravity and other vertical motion still act.
        myRigidbody2D.velocity = new Vector2(-moveSpeed, myRigidbody2D.velocity.y);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Tiro")
        {
            sm.scoreCount += pointsPerKill;
            
            Dismiss();
        }

        if(other.tag == "Plataformas")
        {
            Dismiss();
        }

    }

    private void Dismiss()
        {
            gameObject.SetActive(false);
        }

}
