/*
 * Runs a race clock that stops while the car drifts; at zero it shows the game-over screen,
 * disables both lap triggers and reloads the scene on a gas input.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public TextMeshProUGUI countdownText;
    public float timeLeft = 10f;
    public GameObject RestartBackground;
    public GameObject GameOverText;
    public GameObject FinishLine;
    public GameObject HalfWayLine;

    private bool timeUp;
    // Start is called before the first frame update
    void Start()
    {
        timeUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The clock only drains while the object named Car is not drifting.
        if (timeUp == false && GameObject.Find("Car").GetComponent<TwoDeeCarController>().isPlayerDrifting == false)
        {
            timeLeft -= Time.deltaTime;
            // The format drops the leading zero, so 0.5 shows as .50.
            countdownText.text = timeLeft.ToString("#.00");
        }        

        // Not gated by timeUp, so this runs every frame after expiry, which keeps polling the
        // restart keys.
        if (timeLeft <= 0)
        {
            countdownText.text = ".00";
            timeUp = true;
            RestartBackground.SetActive(true);
            GameOverText.SetActive(true);
            FinishLine.SetActive(false);
            HalfWayLine.SetActive(false);
            
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }
}
