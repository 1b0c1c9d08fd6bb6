/*
 * Moves the player sideways from the Horizontal input axis every frame and gives an upward impulse
 * when a jump key is pressed while grounded. Ground contact is read each frame from the
 * GroundCheckScript on groundChecker, whose flag its trigger callbacks set.
 */
using UnityEngine;

namespace Platformer;

public partial class PlayerController : MonoBehaviour {
    public float speed;
    public float jumpForce;
    public GameObject groundChecker;

    private Rigidbody2D rb;
    private bool isOnGround;

    // Start is called before the first frame update
    void Start() {
        rb = GetComponent<Rigidbody2D>();
        isOnGround = groundChecker.GetComponent<GroundCheckScript>().isOnGround;
    }

    // Update is called once per frame
    void Update() {
        MovePlayer();
        Jump();
    }

    private void MovePlayer() {
        // Scaling by Time.deltaTime makes speed units per second; axis 1, speed 5 and a 0.02 s
        // frame move 0.1 units.
        float move = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        transform.Translate(move, 0, 0);
    }

    private void Jump() {
        isOnGround = groundChecker.GetComponent<GroundCheckScript>().isOnGround;

        // GetKeyDown fires only on the press frame, so holding a key jumps once.
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space)) {
            if (isOnGround) {
                // An impulse changes velocity at once by jumpForce divided by the body's mass.
                rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            }
        }
    }

    private void FixedUpdate() {

    }
}
