/*
 * The final pickup. On the first Player-tagged entry it calls cabesa on the player's
 * ControlDeAnimaciones, clears activado and loads the scene named FINAL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObtenerCabeza : MonoBehaviour
{
    private ControlDeAnimaciones controlDeAnimaciones;
    public bool activado;
    public GameObject player;
    void Start()
    {
        activado = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && activado == true)
        {
            controlDeAnimaciones = other.GetComponent<ControlDeAnimaciones>();
            controlDeAnimaciones.cabesa();
            activado = false;
            SceneManager.LoadScene("FINAL");
        }
    }
}
