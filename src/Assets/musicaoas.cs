/*
 * One of four level music zones. When the player enters, it assigns lv0 to this AudioSource and
 * starts it if idle. It then stops the other three zones' sources through their parar methods.
 */
using UnityEngine;

public class musicaoas : MonoBehaviour
{
    public AudioClip lv0;
    public AudioSource nivel0;
    [SerializeField]
    private musica musica;
    [SerializeField]
    private musica2 musica2;
    [SerializeField]
    private musica3 musica3;
    void Awake()
    {
        nivel0 = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            nivel0.clip = lv0;
            if (!nivel0.isPlaying)
            {
                nivel0.Play();
            }
            musica.parar();
            musica2.parar();
            musica3.parar();
        }
    }
    public void parar()
    {
        nivel0.Stop();
    }


}
