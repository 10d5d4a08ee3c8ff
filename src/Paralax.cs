/*
 * Scrolls a background sprite at a fraction of the camera's x movement. It moves its start point
 * two sprite widths once the camera passes one width beyond it.
 */
using UnityEngine;

public class Paralax : MonoBehaviour
{
    float length;
    float startpos;
    public GameObject cam;
    public float parallaxEffect;

    void Start()
    {
        startpos = transform.position.x;
        length = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    private void FixedUpdate()
    {
        // With parallaxEffect at 0.5 and the camera at 10, the layer sits at startpos plus 5.
        float temp = (cam.transform.position.x * (1 - parallaxEffect));
        float dist = (cam.transform.position.x * parallaxEffect);

        transform.position = new Vector3(startpos + dist, transform.position.y, transform.position.z);

        if (temp > startpos + length)
        {
            startpos = startpos + length * 2;
        }
        else if (temp < startpos - length)
        {
            startpos = startpos - length * 2;
        }
    }
}
