/*
 * Jitters this object's local position by random offsets up to shakeMagnitude around the spot it
 * held when enabled, then snaps it back once the countdown ends. TriggerShake restarts that
 * countdown from temporaryShakeDuration, and both values are public so callers can raise them.
 */
using UnityEngine;

public class ShakeBehavior : MonoBehaviour
{

    Transform transform;

    public float shakeMagnitude = 0.06f, temporaryShakeDuration = 0.02f;

    public float dampingSpeed = 1.5f;
    float shakeDuration;
    Vector3 initialPosition;

    public float initialShakeDuration, initialShakeMagnitude;


    void Awake()
    {
        if (transform == null)
        {
            transform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        initialPosition = transform.localPosition;
    }

    private void Start()
    {
        initialShakeDuration = temporaryShakeDuration;
        initialShakeMagnitude = shakeMagnitude;
    }

    // Update is called once per frame
    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.localPosition = initialPosition + Random.insideUnitSphere * shakeMagnitude;

            // The countdown drains dampingSpeed times faster than real time, so a 0.02 duration at
            // speed 1.5 lasts about 0.013 seconds.
            shakeDuration -= Time.deltaTime * dampingSpeed;
        }
        else
        {
            shakeDuration = 0f;
            transform.localPosition = initialPosition;
        }
    }

    public void TriggerShake()
    {
        shakeDuration = temporaryShakeDuration;
    }
}
