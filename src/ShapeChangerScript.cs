using UnityEngine;

public class ShapeChangerScript : MonoBehaviour
{
    private TrailRenderer tr;
    private SpriteRenderer sr;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Im awake");
    }

    // Update is called once per frame
    void Update()
    {
        Rotator();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("touched thingo");
        // Only the trail is looked up; nothing is changed on touch.
        if(other.gameObject.tag == "Player") {
            tr = other.GetComponent<TrailRenderer>();
        }
    }

    void Rotator()
    {
        transform.Rotate(0, 0,8);
    }
}
