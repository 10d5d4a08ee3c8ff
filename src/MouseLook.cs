using UnityEngine;

/// <summary>
/// Mouse X turns the whole player body; Mouse Y only pitches this camera.
/// </summary>
public class MouseLook : MonoBehaviour
{
    private void Start()
    {
        // Locks the cursor so mouse movement turns the view instead of moving a pointer.
        Cursor.lockState = CursorLockMode.Locked;
    }
    public float mouseSensitivity = 100f;

    public Transform playerBody;

    private float xRotation = 0f;
    // Update is called once per frame
    void Update()
    {
        // get mouse input
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // clamp rotation to 90 degrees so camera cant roll over
        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        //roate camera
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // Yaw goes on the body so the movement direction follows horizontal look only.
        playerBody.Rotate(Vector3.up * mouseX);
    }
}
