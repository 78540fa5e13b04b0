/*
 * Makes the camera trail the follow object with smoothing and keeps it inside a rectangle.
 */
using UnityEngine;

public class camerafollow : MonoBehaviour {
    // Start is called before the first frame update

    public GameObject follow;
    public Vector2 minCamPos, maxCamPos;
    public float smoothtime;
    private Vector2 velocity;
    void Start() {

    }

    void FixedUpdate() {

        // SmoothDamp keeps each axis's speed in velocity between calls, and smoothtime is roughly
        // the time taken to reach the target.
        float posX = Mathf.SmoothDamp(transform.position.x, follow.transform.position.x, ref velocity.x, smoothtime);
        float posY = Mathf.SmoothDamp(transform.position.y, follow.transform.position.y, ref velocity.y, smoothtime);

        // Clamping after smoothing keeps the camera within minCamPos to maxCamPos even when the
        // target leaves that box. The camera's z is kept.
        transform.position = new Vector3(Mathf.Clamp(posX, minCamPos.x, maxCamPos.x), Mathf.Clamp(posY, minCamPos.y, maxCamPos.y), transform.position.z);
    }
}
