using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the game once the ball leaves a circle of deathRadius around the world origin, then waits
/// for input to reload the scene or quit.
/// </summary>
public class GameOverScript : MonoBehaviour
{
    public GameObject ball;
    public GameObject ballPrefab;
    public GameObject gameOverText;
    public float deathRadius;
    public GameObject txtmsh;
    public GameObject camera1;

    /// <summary>
    /// Latches the game-over state so the ball is hidden and the text shown only once.
    /// </summary>
    private bool gameOver;
    
    // Start is called before the first frame update
    void Start()
    {
        gameOver = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        //If player presses escape, cursor is no longer locked to screen (for convenience).
        if (Input.GetKey(KeyCode.Escape))
        {
            Cursor.lockState = CursorLockMode.None;
        }

        //Destroy ball if distance from center > deathRadius
        if (!gameOver && Vector2.Distance(ball.transform.position, Vector2.zero) > deathRadius)
        {
            ball.SetActive(false);
            gameOverText.SetActive(true);
            gameOver = true;
        }

        //If ball is "destroyed", wait for any keyboard/mouse input to start game again
        //or press escape to quit the game
        if (gameOver == true)
        {
            // Escape is checked first because it also counts as a key for Input.anyKey.
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
            else if (Input.anyKey == true)
            {
                Debug.Log("A key or mouse click has been detected");
                RestartGame();
            }
        }
       


    }

    private void RestartGame()
    {
        // Reloading the scene resets every script, including score, stage and shake values.
        SceneManager.LoadScene("SampleScene");
    }
}
