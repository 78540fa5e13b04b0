/*
 * A ball that starts falling with a random sideways drift and erases each tile it strikes on the
 * linked tilemap.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class Ball : MonoBehaviour
{
    // Variables
    public GameObject tilemapGameObject;
    public Vector2 initialVelocity = new Vector2(1.0f, 10.0f);
    private Tilemap tilemap;

    // Use this for initialization
    void Start()
    {
        // The sideways speed is initialVelocity.x times a random value from -1 to 1, and the
        // downward speed is initialVelocity.y. With the default (1, 10) and a random 0.5, the
        // velocity is (0.5, -10).
        GetComponent<Rigidbody2D>().velocity = initialVelocity.x * Random.Range(-1.0f, 1.0f) * Vector3.right + initialVelocity.y * Vector3.down;

        if (tilemapGameObject != null)
        {
            // Get Tilemap
            tilemap = tilemapGameObject.GetComponent<Tilemap>();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Vector3 hitPosition = Vector3.zero;

        if (tilemap != null && tilemapGameObject == collision.gameObject)
        {
            foreach (ContactPoint2D hit in collision.contacts)
            {
                
                // Stepping 0.01 units against the contact normal moves the point inside the struck
                // tile, so WorldToCell picks that cell and not a neighbour on the shared edge.
                // Setting the tile to null then removes it.
                hitPosition.x = hit.point.x - 0.01f * hit.normal.x;
                hitPosition.y = hit.point.y - 0.01f * hit.normal.y;
                tilemap.SetTile(tilemap.WorldToCell(hitPosition), null);
            }

        }
    }
}
