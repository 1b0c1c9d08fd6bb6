using UnityEngine;

public class PaddleController : MonoBehaviour
{
    public float sensitivity;

    /// <summary>
    /// Keeps the accumulated Euler rotation, so the angle grows without wrapping and only the z
    /// component changes.
    /// </summary>
    private Vector3 offsetAngle;
    // Start is called before the first frame update
    void Start()
    {
        //Save the initial rotation of the paddle
        offsetAngle = transform.rotation.eulerAngles;
    }

    // This function is called after calling Update
    void LateUpdate()
    {
        //Get horizontal mouse movement
        float xAxis = Input.GetAxis("Mouse X");
        //Multiple input by sensitivity value
        xAxis *= sensitivity;
        //Edit offset angle according to xAxis
        // Mouse X is already per-frame movement, so adding it directly turns the paddle by mouse
        // distance, not by time.
        offsetAngle += new Vector3(0, 0, xAxis);
        //Apply changes to paddle
        transform.rotation = Quaternion.Euler(offsetAngle);
    }
}
