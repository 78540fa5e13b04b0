/*
 * When a collider enters, it calls Manos on that collider's ControlDeAnimaciones and sends the
 * player object back to inicio. It then switches the stage from running to pushing: eight tornado
 * objects are deactivated, the running tutorial is hidden and the push tutorial is shown.
 */
using UnityEngine;

public class ObtenerManos : MonoBehaviour
{
    private ControlDeAnimaciones controlDeAnimaciones;
    public Transform inicio;
    public GameObject player;
    public GameObject Tornado, Tornado1, Tornado2, Tornado3, Tornado4, Tornado5, Tornado6, Tornado7, tutorialempuje, tutorialcorrer;

    void OnTriggerEnter2D(Collider2D other)
    {
        controlDeAnimaciones = other.GetComponent<ControlDeAnimaciones>();
        controlDeAnimaciones.Manos();
        player.transform.position = inicio.position;
        Debug.Log("pendejo");
        Tornado.SetActive(false);
        Tornado1.SetActive(false);
        Tornado2.SetActive(false);
        Tornado3.SetActive(false);
        Tornado4.SetActive(false);
        Tornado5.SetActive(false);
        Tornado6.SetActive(false);
        Tornado7.SetActive(false);
        tutorialcorrer.SetActive(false);
        tutorialempuje.SetActive(true);
    }
}
