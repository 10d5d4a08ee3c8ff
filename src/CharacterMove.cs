/*
 * Moves the character up and down from the F and J keys, F up and J down, then clamps its world y
 * between minY and maxY after each step. The step is moveSpeed units per second, scaled by the
 * frame time.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour
{
    GameObject note;
    private Rigidbody2D rb;
    public float moveSpeed = 100f;
    public float maxY = 1f;
    public float minY = -1f;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Holding both keys matches neither condition, so the character stays where it is.
        if (Input.GetKey(KeyCode.J) && !Input.GetKey(KeyCode.F))
        {
            MoveDown();
        }
        if (Input.GetKey(KeyCode.F) && !Input.GetKey(KeyCode.J))
        {
            MoveUp();
        }
    }

    void MoveDown()
    {
        transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
        ClampPosition();
    }

    void MoveUp()
    {
        transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);
        ClampPosition();
    }

    void ClampPosition()
    {
        Vector3 clampedPosition = transform.position;
        clampedPosition.y = Mathf.Clamp(transform.position.y, minY, maxY);
        transform.position = clampedPosition;
    }
 }
