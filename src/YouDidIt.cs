using UnityEngine;
using TMPro;

public class YouDidIt : MonoBehaviour
{
    public TextMeshProUGUI restartText;
    [SerializeField] private TwoDeeCarController playerScript;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame so the text always shows the current lap count.
        restartText.text = "You made " + playerScript.lapCount + " laps!\nHit the gas to try again!";
    }
}
