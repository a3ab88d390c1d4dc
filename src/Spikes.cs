/*
 * Moves the spikes up and down between heights of about -3.6 and -2.02 at one unit per second.
 */
using UnityEngine;

public class Spikes : MonoBehaviour
{
    private Vector3 MovingDirection = Vector3.up;
    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Translate(MovingDirection * Time.smoothDeltaTime);

        // The direction flips after the move, so the spikes may pass a bound by one frame's step.
        if(gameObject.transform.position.y > -2.02)
        {
            MovingDirection = Vector3.down;
        } 
        else if (gameObject.transform.position.y < -3.6)
        {
            MovingDirection = Vector3.up;
        }
    }

     void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "Player")
            {
            }
        }
}
