using UnityEngine;

public class floater : MonoBehaviour
{
    public float force = 5;
    public float offset = 6;

    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    private void FixedUpdate()
    {
        // Local-space point above the object; pushing off-center also makes it rotate.
        Vector3 pos = transform.TransformPoint(0, offset, 0);
        rb.AddForceAtPosition(Vector3.up * force, pos);
    }
}
