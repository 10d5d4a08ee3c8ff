using UnityEngine;

/// <summary>
/// Scrolls the object along its local x axis at moveSpeedX units per second.
/// </summary>
public class Move : MonoBehaviour
{
    public float moveSpeedX = 1f;

    void Update()
    {
        // Move the GameObject along the X-axis
        transform.Translate(Vector3.right * moveSpeedX * Time.deltaTime);
    }
}
