/*
 * Rotates the object around target by speed degrees about the z axis on every physics step. It
 * deactivates the object when it touches an Enemy-tagged collider, after incrementing the
 * spawner's contaInimigos, or a Plataformas-tagged one, or when it leaves the viewport
 * horizontally.
 */
using UnityEngine;

public class TiroScript : MonoBehaviour
{
    EnemySpawner es;
    Vector3 myCameraPosition;

    public float speed;
    public Transform target;

    Vector3 zAxis = new Vector3(0, 0, 1);
    private void Start()
    {
        es = FindObjectOfType<EnemySpawner>();
    }

    private void Update()
    {
        myCameraPosition = Camera.main.WorldToViewportPoint(transform.position);

        // Viewport x runs from 0 to 1 across the screen, so only a horizontal exit counts and the
        // object may still go above or below the screen.
        if (myCameraPosition.x < 0 || myCameraPosition.x > 1 )
        {
            Dismiss();
        }
    }


    void FixedUpdate()
    {
        transform.RotateAround(target.position, zAxis, speed);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            es.contaInimigos++;
            Dismiss();
        }
        else if (other.tag == "Plataformas")
        {
            Dismiss();
        }
    } 

    void Dismiss()
    {
        this.gameObject.SetActive(false);
    }
}
