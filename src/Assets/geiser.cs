/*
 * Spawns a copy of torbellino at point's position and rotation every 4 seconds.
 */
using UnityEngine;

public class geiser : MonoBehaviour
{
    public GameObject torbellino;
    public Transform point;
    public float tiempo;
    // Update is called once per frame
    void Update()
    {
        tiempo += Time.deltaTime;
        if (tiempo >= 4)
        {
            Instantiate(torbellino, point.position, point.rotation);
            // Resetting to 0 drops any time past the 4 seconds, instead of carrying it into the
            // next count.
            tiempo = 0f;
        }

    }
}
