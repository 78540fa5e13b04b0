/*
 * One of four level music zones. When the player enters, it assigns lv3 to this AudioSource and
 * starts it if idle. It then stops the other three zones' sources through their parar methods.
 */
using UnityEngine;

public class musica3 : MonoBehaviour
{
    public AudioClip lv3;
    public AudioSource nivel3;
    [SerializeField]
    private musica musica;
    [SerializeField]
    private musica2 musica2;
    [SerializeField]
    private musicaoas musica0;

    void Awake()
    {
        nivel3 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            nivel3.clip = lv3;
            if (!nivel3.isPlaying)
            {
                nivel3.Play();
            }
            musica.parar();
            musica2.parar();
            musica0.parar();
        }
    }
    public void parar()
    {
        nivel3.Stop();
    }
}
