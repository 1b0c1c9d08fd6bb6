/*
 * Moves the object sideways from keyboard or gamepad input, gives it an upward impulse on jump
 * keys, and places a separate fist body around it from a right-stick axis. Start must run before
 * Update, since it caches the Rigidbody2D and the fist offset that later positioning relies on.
 */
using UnityEngine;

public partial class BirdController : MonoBehaviour
{
    public float speed;
    public float jumpForce;
    public float punchForce;
    public GameObject Fist;
    public Rigidbody2D rbFist;

    private Rigidbody2D rb;
    private Vector2 fistOffset;
    private Vector2 stickPos;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // With the body at (0,0) and the fist at (1,0), the offset is (-1,0), so subtracting it
        // later restores the fist's starting side.
        fistOffset = transform.position - Fist.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();
        Jump();
        ControlFist();
    }

    void MovePlayer()
    {
        // The axis value, times deltaTime, gives a per-frame distance that stays steady across
        // frame rates.
        float move = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        transform.Translate(move, 0, 0); //for moving
    }

    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.W) 
        || Input.GetKeyDown(KeyCode.UpArrow)
        || Input.GetKeyDown(KeyCode.Space)
        || Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
        }
    }

    void ControlFist()
    {
        float moveHorizontal = Input.GetAxis("HorizontalRight");
        float moveVertical = Input.GetAxis("VerticalRight");
        stickPos = new Vector2(moveHorizontal, moveVertical);

        if (Mathf.Abs(stickPos.x) > 0 || Mathf.Abs(stickPos.y) > 0)
        {
            // The fist snaps there only while the stick is off centre, shifted by up to one unit
            // per axis.
            rbFist.position = (Vector2)transform.position - fistOffset + stickPos;
            
            // A mostly vertical tilt such as (0.1, 0.9) qualifies, so it adds an impulse of (-0.1,
            // -0.9) times punchForce.
            if (Mathf.Abs(stickPos.x) < 0.4 && Mathf.Abs(stickPos.y) > 0.4)
            {
                rbFist.AddForce(-stickPos * punchForce, ForceMode2D.Impulse); //-stickpos to point right direction
            }
        }
    }

    // FixedUpdate is called once per fixed time instep
    void FixedUpdate()
    {
    }
}
