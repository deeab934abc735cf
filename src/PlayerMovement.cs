/*
 * Rigidbody character controller. Update checks the ground with a downward ray, reads input, caps
 * horizontal speed and sets drag, while FixedUpdate pushes the body along the camera-aligned
 * orientation. While TalkToGuy's DialogueUI is open, input is zeroed, so no move force is applied
 * and no jump can start.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [Header("Movement")]
    public float moveSpeed;
    public float groundDrag;
    [SerializeField]
    private TalkToGuy talkToGuy;


    public float jumpForce;
    public float jumpCooldown;
    public float airMultiplier;
    bool readyToJump;

    [HideInInspector] public float walkSpeed;
    [HideInInspector] public float sprintSpeed;

    [Header("Keybinds")]
    
    public KeyCode jumpKey = KeyCode.Space;
    [Header("Ground Check")]
    
    public float playerHeight;
    public LayerMask whatIsGround;
    bool grounded;

    public Transform orientation;

    float horizontalInput;
    float verticalInput;

    Vector3 moveDirection;
    Rigidbody rb;
    
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Keeps collisions and forces from rotating the rigidbody.
        rb.freezeRotation = true;

        readyToJump = true;
    }
    private void Update()
    {
        // Ray length is half the height plus 0.3, counting only whatIsGround layers; for
        // playerHeight 2 it reaches 1.3 units below the centre.
        grounded = Physics.Raycast(transform.position, Vector3.down, playerHeight * 0.5f + 0.3f, whatIsGround);

        if (!talkToGuy.DialogueUI.IsOpen)
        {
            MyInput();
            SpeedControl();
        }
        else
        {
            // A zero move direction normalizes to zero, so MovePlayer adds no force, though
            // existing velocity carries on.
            horizontalInput = 0;
            verticalInput = 0;
        }
        //cannot move if dialouge is open


        if (grounded)
        {
            rb.drag = groundDrag;
        }
        else
        {
            rb.drag = 0;
        }
    }
    private void FixedUpdate()
    {
        MovePlayer();
        
    }
    private void MyInput()
    {
        horizontalInput = Input.GetAxisRaw("Horizontal");
        verticalInput = Input.GetAxisRaw("Vertical");

        if(Input.GetKey(jumpKey) && readyToJump && grounded)
        {
            readyToJump = false;

            Jump();

            // readyToJump stays false until ResetJump runs jumpCooldown seconds later, so holding
            // the key jumps at most once per cooldown.
            Invoke(nameof(ResetJump), jumpCooldown);
        }
    }

    private void MovePlayer()
    {
        moveDirection = orientation.forward * verticalInput + orientation.right * horizontalInput;

        // Force is moveSpeed times 10 along the normalized direction, so diagonal input is no
        // stronger; in the air it is further scaled by airMultiplier.
        if (grounded)
            rb.AddForce(moveDirection.normalized * moveSpeed * 10f, ForceMode.Force);

        else if (!grounded)
            rb.AddForce(moveDirection.normalized * moveSpeed * 10f * airMultiplier, ForceMode.Force);
    }

    private void SpeedControl()
    {
        Vector3 flatVel = new Vector3(rb.velocity.x, 0f, rb.velocity.z);

        // Only horizontal velocity is capped: with moveSpeed 5, a flat velocity of (6, 0, 8) has
        // magnitude 10 and becomes (3, 0, 4), while vertical speed is kept.
        if(flatVel.magnitude > moveSpeed)
        {
            Vector3 limitVel = flatVel.normalized * moveSpeed;
            rb.velocity = new Vector3(limitVel.x, rb.velocity.y, limitVel.z);
        }
    }

    private void Jump()
    {
        // Zeroing vertical speed first means the impulse gives the same lift whether the body was
        // rising or falling.
        rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);

        rb.AddForce(transform.up * jumpForce, ForceMode.Impulse);
    }
    private void ResetJump()
    {
        readyToJump = true;
    }
}
