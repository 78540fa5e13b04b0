/*
 * When a Player-tagged collider enters, it waits half a second and then moves Jugador to the
 * Portal's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TP : MonoBehaviour
{
    public GameObject Portal;
    public GameObject Jugador;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(Teletransportar());
        }
    }

    IEnumerator Teletransportar()
    {
        
        yield return new WaitForSeconds(0.5f);
        // Passing a Vector2 as the position sets z to 0, whatever z the player had before.
        Jugador.transform.position = new Vector2(Portal.transform.position.x, Portal.transform.position.y);
    }
}
