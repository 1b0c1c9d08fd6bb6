/*
 * Draws a line from where the left mouse button went down to the cursor while it is held, and
 * hides it on release.
 */
using UnityEngine;

public class DragIndicator : MonoBehaviour {

    /// <summary>
    /// Mouse positions have z = 0, which gives a point on the camera's plane; adding 10 moves it
    /// forward, so a camera at z = -10 places the line at z = 0.
    /// </summary>
    private Vector3 camOffset = new Vector3(0, 0, 10f);
    private Vector3 startPos;
    private Vector3 endPos;

    private Camera c1;

    private LineRenderer lr;
    [SerializeField]
    AnimationCurve ac;
    [SerializeField]
    Gradient colour;
    [SerializeField]
    Material SpriteDefault;
    public float width;
    public int capVerts;
    // Start is called before the first frame update
    void Start()
    {
        c1 = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0)) {
           // The LineRenderer is added once and reused, so repeated presses don't stack
           // components.
           if(lr == null) {
               lr = gameObject.AddComponent<LineRenderer>();
           }
           lr.enabled = true;
           lr.positionCount = 2;
           startPos = c1.ScreenToWorldPoint(Input.mousePosition) + camOffset;
           lr.SetPosition(0,startPos);
           lr.useWorldSpace = true;
           lr.widthCurve = ac;
           lr.widthMultiplier = width;
           lr.numCapVertices = capVerts;
           lr.colorGradient = colour;
           lr.material = SpriteDefault;
           lr.sortingOrder = 9999;
        }
        if (Input.GetMouseButton(0)) {
            endPos = c1.ScreenToWorldPoint(Input.mousePosition) + camOffset;
            lr.SetPosition(1, endPos);
            // Once hidden here, the line stays hidden until the next left press re-enables it.
            if(Input.GetMouseButton(1)) {
                lr.enabled = false;
            }
        }
        if(Input.GetMouseButtonUp(0)) {
            lr.enabled = false;
        }
    }
}
