using UnityEngine;

/// <summary>
/// Slingshot control: the ball is flung opposite the drag with force proportional to drag length.
/// </summary>
public class PlayerController : MonoBehaviour
{

        [SerializeField]
        private Camera c1;

        public float flingForce;
        public float grabbedDrag;
        public float grabbedGravity;
        private float normalDrag;
        private float normalGravity;
        private Vector3 point;
        private Vector2 firstPressPos;
        private Vector2 secondPressPos;
        private Vector2 currentSwipe;
        private RaycastHit hit;
        private bool firstPressSet;
        private Rigidbody2D rb;

        void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            firstPressSet = false;
            // Original drag and gravity are kept so they can be restored after a fling or cancel.
            normalDrag = rb.drag;
            normalGravity = rb.gravityScale;
        }
    
        void Update()
        {
            Swipe();
        }

        /// <summary>
        /// When the left mouse button is pressed, the current position of the mouse is saved into one vector.
        /// Then, when the button is released, it saves the position of the mouse to another vector.
        /// It then takes the direction from those two vectors and normalises it.
        /// It multiplies the fling force by the distance between the vectors and moves the object opposite to the normalised direction.
        /// </summary>
        public void Swipe()
        {
            if(Input.GetMouseButtonDown(0)) {
                point = c1.ScreenToWorldPoint(Input.mousePosition);
                firstPressPos = new Vector2(point.x, point.y);
                firstPressSet = true;
                // While held, drag and gravity switch to the grabbed values, e.g. to slow or hover
                // the ball during aiming.
                rb.drag = grabbedDrag;
                rb.gravityScale = grabbedGravity;
            }

            if(firstPressSet) {
                // Right-click cancels: physics is restored and the pending release is ignored.
                if(Input.GetMouseButton(1)) {
                    rb.drag = normalDrag;
                    rb.gravityScale = normalGravity;
                    firstPressSet = false;
                } else {
                    if(Input.GetMouseButtonUp(0)) {
                        CheckWhenMouseUp();
                    }
                }
            }
        }


        public void CheckWhenMouseUp()
        {
            point = c1.ScreenToWorldPoint(Input.mousePosition);
            secondPressPos = new Vector2(point.x, point.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            // A zero-length drag normalises to zero, so a click without movement adds no force.
            currentSwipe.Normalize();
            rb.drag = normalDrag;
            rb.gravityScale = normalGravity;
            // Force is -direction × flingForce × distance; a 2-unit drag right with flingForce 5
            // gives (-10, 0).
            rb.AddForce(currentSwipe * (-flingForce * Vector2.Distance(firstPressPos, secondPressPos)));
        }
}
