/*
 * Freezes game time at start, shows a countdown paced in real seconds, then restores normal time
 * and hides the countdown UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CountdownScript : MonoBehaviour
{
    public GameObject CountdownBackground;
    public GameObject Countdown;
    public TextMeshProUGUI Countdowntext;
    public GameObject CountdownExplainer;
    public GameObject CountdownTip;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartTimer());
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    
    
    IEnumerator StartTimer()
    {
        Time.timeScale = 0;
        // Three one-second passes: i=0 keeps the preset text, i=1 shows 2 and i=2 shows 1, so play
        // resumes after three real seconds.
        for (int i=0; i<=2; i++)
        {
            if (i == 1)
            {
                Countdowntext.text = "2";     
            }
            else if (i == 2)
            {
                Countdowntext.text = "1"; 
            }
            // A realtime wait is needed because timeScale is zero here, and a scaled
            // WaitForSeconds would never finish.
            yield return new WaitForSecondsRealtime(1);

        }
        Time.timeScale = 1;
        CountdownBackground.SetActive(false);
        CountdownExplainer.SetActive(false);
        CountdownTip.SetActive(false);
        Countdown.SetActive(false);
        
    }
}
