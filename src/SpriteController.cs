using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Picks each renderer's sprite from its array by gameStage every frame.
/// </summary>
public class SpriteController : MonoBehaviour
{

    public int gameStage;

    [Header("Renderers")]
    public SpriteRenderer rball;
    public SpriteRenderer rpaddle, rbg, rCircle;
    [Header("Sprite Catalogue")]
    public Sprite[] ballSprites;
    public Sprite[] bgSprites, paddleSprites, circleSprite;

    [Header("Tutorial Text")]
    public TextMeshProUGUI instructionsText;

    public TextMeshProUGUI scoreText;

    int alpha;
    int score;
    // Start is called before the first frame update
    void Start()
    {
        gameStage = 0;
        alpha = 255;
    }

    // Update is called once per frame
    void Update()
    {
        //Change appearance of game based on gamestage
        rball.sprite = ballSprites[gameStage];

        rpaddle.sprite = paddleSprites[gameStage];

        rbg.sprite = bgSprites[gameStage];

        //Change background notes sprite
        rCircle.sprite = circleSprite[gameStage];

        //Read the current score from its text
        score = int.Parse(scoreText.text);

        if (gameStage == 0)
        {
            // Color takes components in the 0 to 1 range, so each 0-255 value is divided by 255.
            instructionsText.color = new Color(255 / 255f, 222 / 255f, 0, 255 / 255f);
            if ((gameStage <= 0) && (score >= 5))
            {
                // Runs every frame while the condition holds, lowering alpha by one per frame.
                alpha -= 1;
                instructionsText.color = new Color(255 / 255f, 222 / 255f, 0, alpha / 255f);
            }
        }
       
    }

    public void changeStage()
    {
        gameStage += 1;
    }
}
