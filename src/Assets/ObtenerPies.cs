/*
 * A one-time pickup that calls Patas on the player's ControlDeAnimaciones and returns the player
 * object to inicio. It then deactivates three tornado objects and swaps the push tutorial for the
 * jump tutorial.
 */
using UnityEngine;

public class ObtenerPies : MonoBehaviour
{
    private ControlDeAnimaciones controlDeAnimaciones;
    public bool activado;
    public Transform inicio;
    public GameObject player;
    public GameObject Tornado, Tornado1, Tornado2, tutosalto, tutoempuje;
    void Start()
    {
        activado = true;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && activado == true)
        {
            controlDeAnimaciones = other.GetComponent<ControlDeAnimaciones>();
            controlDeAnimaciones.Patas();
            // This moves the player object set in the inspector, not the collider that entered.
            player.transform.position = inicio.position;
            activado = false;
            Tornado.SetActive(false);
            Tornado1.SetActive(false);
            Tornado2.SetActive(false);
            tutoempuje.SetActive(false);
            tutosalto.SetActive(true);
        }
    }
}
