/*
 * Gives the player a timed horizontal dash on the E key. Update pushes the body sideways in the
 * facing direction, then counts time; while the dash is fast, a coroutine later zeroes horizontal
 * speed. After 1.5 seconds puede allows dashing again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dash : MonoBehaviour
{
    [SerializeField]
    private float force;
    [SerializeField]
    private float time;
    [SerializeField]
    private ControlDeAnimaciones CA;
    private PlayerController playerController;
    public PlayerController pc;
    public bool puede;
    private float tiempo;
    public bool timer;

    void Start()
    {
        pc = GetComponent<PlayerController>();
        puede = true;
    }

    void Update()
    {
        if (puede)
        {
            // Facing is read from localScale: exactly (1,1,1) dashes right and (-1,1,1) dashes
            // left. Any other scale, such as (2,1,1), ignores E.
            if (pc.transform.localScale == new Vector3(1, 1, 1) && Input.GetKeyDown(KeyCode.E))
            {
                pc.PlayerRigidbody.AddForce(new Vector2(force, 0));
                timer = true;
                puede = false;
            }
            else if (pc.transform.localScale == new Vector3(-1, 1, 1) && Input.GetKeyDown(KeyCode.E))
            {
                pc.PlayerRigidbody.AddForce(Vector2.left * force);
                timer = true;
                puede = false;
            }
        }
        if (timer)
        {
            tiempo += Time.deltaTime;
            // Another Stap coroutine starts on each frame where the horizontal speed is 3 or more
            // in either direction.
            if (pc.PlayerRigidbody.velocity.x >= 3f || pc.PlayerRigidbody.velocity.x <= -3f)
            {
                StartCoroutine("Stap");
            }
        }
        if (tiempo >= 1.5)
        {
            puede = true;
            timer = false;
            tiempo = 0;
        }
    }


    IEnumerator Stap()
    {

        // This is a real-time wait, so the stop still comes after time seconds when Time.timeScale
        // differs from 1. The vertical velocity is kept.
        yield return new WaitForSecondsRealtime(time);

        pc.PlayerRigidbody.velocity = new Vector2(0, pc.PlayerRigidbody.velocity.y);

    }
}
