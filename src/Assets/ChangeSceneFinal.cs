using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeSceneFinal : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // Leaves after 15 seconds, or earlier if Space is pressed.
        if (timer >= 15 || Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
