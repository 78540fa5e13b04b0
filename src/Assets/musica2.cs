/*
 * One of four level music zones. When the player enters, it assigns lv2 to this AudioSource and
 * starts it if idle. It then stops the other three zones' sources through their parar methods.
 */
using UnityEngine;

public class musica2 : MonoBehaviour
{
    public AudioClip lv2;
    public AudioSource nivel2;
    [SerializeField]
    private musica musica;
    [SerializeField]
    private musicaoas musica0;
    [SerializeField]
    private musica3 musica3;

    void Awake()
    {
        nivel2 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            nivel2.clip = lv2;
            if (!nivel2.isPlaying)
            {
                nivel2.Play();
            }
            musica.parar();
            musica0.parar();
            musica3.parar();
        }
    }
    public void parar()
    {
        nivel2.Stop();
    }


}
