using UnityEngine;

public class FloatyScript : MonoBehaviour
{
    public float floatForce;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.attachedRigidbody)
        {
            // Runs each physics step per collider, so multi-collider bodies get pushed repeatedly.
            other.attachedRigidbody.AddForce(Vector3.up * floatForce);
        }
        
    }
}
