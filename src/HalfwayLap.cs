/*
 * Sets isPastHalfLap when any collider enters this trigger, so CheckIfLap counts the next
 * finish-line entry.
 */
using UnityEngine;

public class HalfwayLap : MonoBehaviour
{
    [SerializeField] private TwoDeeCarController playerScript;
    private void OnTriggerEnter2D()
    {
        if (playerScript.isPastHalfLap == false)
        {
            playerScript.isPastHalfLap = true;
        }
        
    }
}
