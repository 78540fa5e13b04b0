/*
 * Every 8 seconds it calls reaparece on the linked pickdash, showing its pickup again whether or
 * not it was taken.
 */
using UnityEngine;

public class DashControll : MonoBehaviour
{

    public float tiempo;
    public pickdash pickdash;

    void Update()
    {
        tiempo += Time.deltaTime;

        if (tiempo >= 8)
        {
            pickdash.reaparece();
            tiempo = 0;
        }
    }

}
