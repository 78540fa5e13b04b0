/*
 * Tracks whether the player is inside this trigger and, each frame, sets the matching push or
 * release animation on CA.
 */
using UnityEngine;

public class empujeobj : MonoBehaviour
{
    [SerializeField]
    private ControlDeAnimaciones CA;
    public bool empuje;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            empuje = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            empuje = false;
        }
    }

    private void Update()
    {
        if (empuje)
        {
            // Hands take priority: the turbo variant runs only when manosqu is false and dashqu is
            // true. With both false, nothing is called.
            if (CA.manosqu)
            {
                CA.empujar();
            }
            else if (CA.dashqu)
            {
                CA.turboempuje();
            }
        }
        else
        {
            if (CA.manosqu)
            {
                CA.desempujar();
            }
            else if (CA.dashqu)
            {
                CA.desturboempuje();
            }
        }
    }
}
