/*
 * Spins its object about z each frame and, when a collider tagged Player enters its trigger, gives
 * that object's sprite the set colour at sorting order 0 and its trail the set gradient.
 */
using UnityEngine;

public class ColourChangerScript : MonoBehaviour
{
    public Gradient colour;
    public Color spriteColour;
    public AnimationCurve ac;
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
        if(other.gameObject.tag == "Player") {
            sr = other.GetComponent<SpriteRenderer>();
            sr.color = spriteColour;
            sr.sortingOrder = 0;
            tr = other.GetComponent<TrailRenderer>();
            tr.colorGradient = colour;
        }
    }

    void Rotator()
    {
        // Turns 8 degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 0,8);
    }
}
