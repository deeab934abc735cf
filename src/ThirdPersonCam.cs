/*
 * Locks and hides the cursor. Each frame it aligns orientation with the flat direction from camera
 * to player and turns playerObj toward the input direction.
 */
using UnityEngine;

public class ThirdPersonCam : MonoBehaviour
{
    [Header("References")]
    public Transform orientation;
    public Transform player;
    public Transform playerObj;
    public Rigidbody rb;

    public float rotationSpeed;
    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    private void Update()
    {
        // Using the player's own height removes the vertical part: camera (0, 5, -10) and player
        // (0, 1, 0) give (0, 0, 10), so orientation faces (0, 0, 1).
        Vector3 viewDir = player.position - new Vector3(transform.position.x, player.position.y, transform.position.z);
        orientation.forward = viewDir.normalized;

        float horizontalInput = Input.GetAxis("Horizontal");
        float verticalInput = Input.GetAxis("Vertical");

        Vector3 inputDir = orientation.forward * verticalInput + orientation.right * horizontalInput;

        if(inputDir != Vector3.zero)
        {
            // Slerp by deltaTime times rotationSpeed turns the model partway each frame instead of
            // snapping to the input direction.
            playerObj.forward = Vector3.Slerp(playerObj.forward, inputDir.normalized, Time.deltaTime * rotationSpeed);
        }
    }
}
