using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts scaled game time; at 20 seconds the named scene loads.
        timer += Time.deltaTime;

        if (timer >= 20)
        {
            SceneManager.LoadScene("Nivel oficial");
        }
    }
}
