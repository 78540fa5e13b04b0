/*
 * When any object with a Ball component enters this trigger, it reloads the scene at build index
 * 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameEnd : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Ball>() != null)
        {
            SceneManager.LoadScene(0);
            
        }
    }
}
