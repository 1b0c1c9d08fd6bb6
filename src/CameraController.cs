/*
 * Keeps the camera at the fixed offset from the player measured at Start, following position but
 * not rotation.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject Player;
    private Vector3 offset;

    void Start()
    {
        offset = Player.transform.position - transform.position;
    }
    
    // Update is called once per frame
    void Update()
    {
        transform.position = Player.transform.position - offset;
    }
}
