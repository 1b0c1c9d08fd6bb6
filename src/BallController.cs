using UnityEngine;

/// <summary>
/// Launches itself in Awake, then on every collision plays a sound, shakes the camera, scores a
/// point and, for the first fifty hits, adds an impulse along the current velocity.
/// </summary>
public class BallController : MonoBehaviour
{
    public float launchSpeed;

    public float speedIncrease;
    [SerializeField] Rigidbody2D rb;
    public GameObject txtmsh;

    public AudioSource ballHit;
    public GameObject camera1;

    public float shakeIncrease;

    public float shakeMagnitudeIncrease;

    Vector2 launchdirection;
    private void Awake()
    {
        //Initialize Rigidbody reference
        rb = GetComponent<Rigidbody2D>();
        //Create random direction
        launchdirection = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        //Launch ball in random direction
        rb.AddForce(launchdirection.normalized * launchSpeed, ForceMode2D.Impulse);

        //Initalize Text
        txtmsh = GameObject.Find("ScoreText");

        //Initialize camera
        camera1 = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collision counts as a hit, so every contact scores and speeds the ball up.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("Hit");
        ballHit.Play();
        //Retrieve camera component
        camera1.GetComponent<ShakeBehavior>().TriggerShake();
        //Add to shakeMagnitude
        camera1.GetComponent<ShakeBehavior>().shakeMagnitude += shakeIncrease;
        //Add to temporaryShakeDuration
        camera1.GetComponent<ShakeBehavior>().temporaryShakeDuration += shakeMagnitudeIncrease;

        // The score goes up before the cap check, so the fiftieth hit still adds speed and the
        // fifty-first does not.
        txtmsh.GetComponent<ScoreScript>().score +=1;

        //Cap speed increase to fifty successful hits
        if (txtmsh.GetComponent<ScoreScript>().score <= 50)
        {
            //Add force to ball after collision
            rb.AddForce(rb.velocity.normalized * speedIncrease, ForceMode2D.Impulse);
        }
    }
}
