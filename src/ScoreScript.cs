using UnityEngine;
using TMPro;

/// <summary>
/// Mirrors score into the text every frame and advances the visual stage once each time score
/// reaches 10, 20 or 35.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI txtmsh;

    public int score;

    SpriteController sprControl;

    /// <summary>
    /// Blocks a repeat stage change on later frames while score still equals a threshold; it is
    /// re-armed one point later.
    /// </summary>
    bool canChange = true;

    private void Awake()
    {
        //Initialize reference with SpriteController
        sprControl = FindObjectOfType<SpriteController>();
    }


    // Start is called before the first frame update
    void Start()
    {
        score = 0;
        //Retrieve text component
        txtmsh = GetComponent<TextMeshProUGUI>();
        //Initialize score to 0
        txtmsh.text = score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        //Update text to score value 
        txtmsh.text = score.ToString();

        //If game stage can change
        if (canChange == true)
        {
            // Three thresholds mean four stages, so each sprite array needs at least four entries.
            if (score == 10 || score == 20 || score == 35)
            {
                //change gamestage depending on score
                sprControl.changeStage();
                //Dont let game stage change constantly
                canChange = false;
            }
        }

        //Allow game to change again
        if (score == 11 || score == 21 || score == 36)
        {
            canChange = true;
        }

        
    }


}
