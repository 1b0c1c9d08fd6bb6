/*
 * Drives the car's rigidbody. Before the countdown ends, scroll input builds up extra speed. After
 * it ends, each physics step pushes the car forward with base plus charged speed while both values
 * decay. Mouse buttons set a fixed yaw, and R reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarController : MonoBehaviour
{

    public float speed;
    public float turningAngle;
    public GameObject startTimer;
    public Rigidbody rb;

    private float speedCharge;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        speedCharge = 0;

    }




    // Update is called once per frame
    void Update()
    {
        // charge speed with the mouse scroll wheel
        if (!startTimer.GetComponent<CountdownController>().timeUp)
        {
            // Scroll input adds 1.2 times its axis value, and scrolling backward subtracts, so the
            // charge can go negative.
            speedCharge += (Input.GetAxis("Mouse ScrollWheel") * 1.2f);
        }

        // reset with "r" key
        if (Input.GetKey(KeyCode.R))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }


    void FixedUpdate()
    {
        if (startTimer.GetComponent<CountdownController>().timeUp)
        {
            // increasing speed
            rb.AddRelativeForce(Vector3.forward * (speed + speedCharge), ForceMode.Force);
            // Both terms drop by one per second of physics time, so the forward force shrinks
            // steadily.
            speed -= Time.deltaTime;
            speedCharge -= Time.deltaTime;
            Debug.Log(rb.velocity.magnitude);
        }

        // steering
        if (Input.GetKey(KeyCode.Mouse0))
        {
            // Rotation is assigned, not added, so holding a button keeps one fixed heading and
            // releasing it snaps back to zero yaw.
            transform.rotation = Quaternion.Euler(0, turningAngle, 0);
        }
        else if (Input.GetKey(KeyCode.Mouse1))
        {
            transform.rotation = Quaternion.Euler(0, -turningAngle, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }


    public void Launch()
    {
        rb.AddRelativeForce(Vector3.forward * (speed + speedCharge), ForceMode.Impulse);
    }
}
