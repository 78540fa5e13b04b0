/*
 * A one-time pickup zone. The first time a Player-tagged collider enters, it calls Farol on that
 * collider's ControlDeAnimaciones and removes its own box collider.
 */
using UnityEngine;

public class AnubisFarol : MonoBehaviour
{
    private ControlDeAnimaciones controlDeAnimaciones;
    private bool activado;
    public Component caja;

    void Start()
    {
        activado = true;
        caja = GetComponent<BoxCollider2D>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && activado == true)
        {
            controlDeAnimaciones = other.GetComponent<ControlDeAnimaciones>();
            controlDeAnimaciones.Farol();
            activado = false;
            // Only the BoxCollider2D component is destroyed, so the object stays while the zone
            // stops triggering. Unity applies Destroy later, and until then activado blocks repeat
            // entries.
            Destroy(caja);
        }
    }
}
