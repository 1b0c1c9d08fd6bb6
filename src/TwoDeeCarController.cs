using UnityEngine;
using TMPro;

public class TwoDeeCarController : MonoBehaviour
{
    public float acceleration;
    public float steering;
    public float driftForceMulti;
    public float driftThreshold; // The minimum force required for drifting to trigger

    public bool isPlayerDrifting;
    public bool isPastHalfLap;
    public int lapCount;

    public TextMeshProUGUI LapCounter;
    
    public ParticleSystem DriftParticles1;
    public ParticleSystem DriftParticles2;


    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Application.targetFrameRate = 60;

    }

    private void FixedUpdate()
    {
        float steerAmount = -Input.GetAxis("Horizontal");
        // Variable acceleration
        float accAmount = 0;
        // The trigger axis reads negative when pressed, so it is flipped into a 0 to 1 throttle.
        if (Input.GetAxis("TriggerRight") < 0)
        {
            accAmount = Input.GetAxis("TriggerRight") * -1;
        }
        // Digital keys override the trigger, and the reverse check runs last, so reverse wins when
        // both are held.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.Joystick1Button0))
        {
            accAmount = 1;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.Joystick1Button2))
        {
            accAmount = -1;
        }
        

        Vector2 accDirect = transform.up * (accAmount * acceleration);
        
        // Acceleration Forward/Backwards
        rb.AddForce(accDirect);

        // Variable turning speed based on velocity
        rb.rotation += steerAmount * steering * (rb.velocity.magnitude / 5.0f);

        // Side vector
        Vector2 sideVector = new Vector2(0, 0.5f);

        // The side vector points to the right or left of the car depending on which way it is
        // turning.
        float angleDeg = rb.angularVelocity > 0 ? -90 : 90;


        sideVector = Quaternion.AngleAxis(angleDeg, Vector3.forward) * sideVector;
        

        // Green line denotes the one perpendicular to the car
        Debug.DrawLine(rb.position, rb.GetRelativePoint(sideVector), Color.green);

        // The dot product here is the only component of velocity so its stored
        float sidedVel = Vector2.Dot(rb.velocity, rb.GetRelativeVector(sideVector.normalized));
        // Force opposing sideways velocity, scaled by driftForceMulti; it damps sliding and
        // doubles as the drift measure.
        Vector2 sideMoveForce = (sideVector.normalized) * -1 * (sidedVel * driftForceMulti);

        // Only the local x part of the force is compared, so the threshold applies to it in either
        // direction.
        if (sideMoveForce.x > driftThreshold || sideMoveForce.x < -driftThreshold)
        { 
            isPlayerDrifting = true;
        }
        else
        { 
            isPlayerDrifting = false;
        }
        
        Debug.DrawLine(rb.position, rb.GetRelativePoint(sideMoveForce), Color.red);
        
        rb.AddForce(rb.GetRelativeVector(sideMoveForce));
    }

    private void Update()
    {
        LapCounter.text = "Lap: " + lapCount.ToString();

        // Play is called every frame while drifting.
        if (isPlayerDrifting)
        {
            DriftParticles1.Play();
            DriftParticles2.Play();
        }

    }
}
