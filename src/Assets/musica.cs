/*
 * One of four level music zones. When the player enters, it assigns lv1 to this AudioSource and
 * starts it if idle. It then stops the other three zones' sources through their parar methods.
 */
using UnityEngine;

public class musica : MonoBehaviour
{
    public AudioClip lv1;
    public AudioSource nivel1;
    [SerializeField]
    private musicaoas musica0;
    [SerializeField]
    private musica2 musica2;
    [SerializeField]
    private musica3 musica3;

    void Awake()
    {
        nivel1 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            nivel1.clip = lv1;
            if (!nivel1.isPlaying)
            {
                nivel1.Play();
            }
            musica0.parar();
            musica2.parar();
            musica3.parar();
        }
    }
    public void parar()
    {
        nivel1.Stop();
    }
}
