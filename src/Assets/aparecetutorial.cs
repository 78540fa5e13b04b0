/*
 * Shows the tuto object while a Player-tagged collider is inside this trigger and hides it when
 * that collider leaves.
 */
using UnityEngine;

public class aparecetutorial : MonoBehaviour
{

    public GameObject tuto;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            tuto.SetActive(true);
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            tuto.SetActive(false);
        }

    }
}
