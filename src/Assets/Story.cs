/*
 * Holds three serialized UI Text references; its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Story : MonoBehaviour
{
    
    [SerializeField]
    private Text Linea1, Linea2, Linea3;
    void Start()
    {

    }

    void Update()
    {

    }
}
