/*
 * Sets the Animator trigger "daño" on this same object.
 */
using UnityEngine;

public class canvasanim : MonoBehaviour
{
    public void damaño()
    {
        GetComponent<Animator>().SetTrigger("daño");
    }
}
