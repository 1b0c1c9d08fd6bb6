using UnityEngine;

public class PushyScript : MonoBehaviour
{
    public Rigidbody rb;
    public float force;
    public float range;

    private float rangeMulti;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction * 30, Color.yellow); //draw a ray in view to debug
       
        // Held-button check, so a push lands every rendered frame while pressed.
        if (Input.GetKey(KeyCode.Mouse0))
        {
            int targetMask =  LayerMask.GetMask("Water");
            if (Physics.Raycast(ray, out RaycastHit hit, 9999, targetMask))
            {

                Debug.Log("You clicked on the water!");
                rangeMulti = Vector3.Distance(hit.point, ray.origin);
                // Radius scales with squared distance: range 2 at distance 10 gives radius 200.
                rb.AddExplosionForce(force, hit.point, range * (rangeMulti * rangeMulti));

            }
        }
        
    }
}
