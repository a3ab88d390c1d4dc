/*
 * Passes Jump and Shoot calls on to the scene's CharMovement, which is found once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchControls : MonoBehaviour
{
    CharMovement cm;
    void Start()
    {
        cm = FindObjectOfType<CharMovement>();
    }

    public void Jump()
    {
        cm.Jump();
    }

    public void Shoot()
    {
        cm.Shoot();
    }
}
