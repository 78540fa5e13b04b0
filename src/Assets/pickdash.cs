/*
 * Hides the pastilla object when the player touches this trigger; reaparece, called from
 * DashControll, shows it again.
 */
using UnityEngine;

public class pickdash : MonoBehaviour
{
    private float tiemp;
    public GameObject pastilla;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            pastilla.SetActive(false);
        }
    }

    public void reaparece()
    {
        pastilla.SetActive(true);
    }
}
