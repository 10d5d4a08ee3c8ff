using UnityEngine;

/// <summary>
/// Destroys its object lifetime seconds after it first updates. Calling again every frame does not
/// push that time back.
/// </summary>
public class effectObject : MonoBehaviour
{   
    public float lifetime = 1f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Destroy(gameObject, lifetime);
    }
}
