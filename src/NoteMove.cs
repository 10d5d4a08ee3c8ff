/*
 * Drives a note left at speed units per second by resetting its body's velocity every frame.
 */
using UnityEngine;

public class NoteMove : MonoBehaviour
{
    private Rigidbody2D rb;
    public float speed;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
       
        rb.velocity = new Vector2 (-speed,0);
    }

    void Update()
    {
     
        rb.velocity = new Vector2(-speed, 0);
    }
}
