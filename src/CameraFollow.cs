using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    //target the camera should follow
    [SerializeField]
    private Transform target;

    // offset from target
    private Vector3 offset = new Vector3(0f, 0f, -10f);

    // smooth speed
    private float smoothTime = 0.1f;

    // current velocity
    private Vector3 velocity = Vector3.zero;
    
    void Update()
    {
        // The -10 Z offset keeps the camera in front of the scene.
        Vector3 targetPosition = target.position + offset;
        // velocity must persist between frames for SmoothDamp; the lag is roughly smoothTime, 0.1
        // s.
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
        
    }
}
