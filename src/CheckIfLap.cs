/*
 * Adds one lap when any collider enters this trigger, but only after HalfwayLap has set
 * isPastHalfLap.
 */
using UnityEngine;

public class CheckIfLap : MonoBehaviour
{
    [SerializeField] private TwoDeeCarController playerScript;
    private void OnTriggerEnter2D()
    {
        if (playerScript.isPastHalfLap == true)
        {
            playerScript.isPastHalfLap = false;
            playerScript.lapCount += 1;
        }
    }
}
