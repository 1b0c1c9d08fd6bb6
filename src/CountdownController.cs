/*
 * Counts down from the number shown in the text field, lowering it once per real-time second. When
 * it reaches 0, it shows GO!, sets timeUp and invokes LaunchEvent. The car code polls timeUp to
 * switch from charging to driving.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class CountdownController : MonoBehaviour
{
    public TextMeshProUGUI Countdowntext;
    public bool timeUp;
    public UnityEvent LaunchEvent;
    private int timerNumber;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartTimer());
        timeUp = false;
    }

    // Update is called once per frame
    void Update()
    {
    }


    IEnumerator StartTimer()
    {
        for (int i = 0; i <= 5; i++)
        {
            // The text must hold an integer, and its starting value sets the pace: for example, 3
            // shows 2, then 1, then GO!.
            timerNumber = int.Parse(Countdowntext.text);
            timerNumber--;
            Countdowntext.text = timerNumber.ToString();

            if (Countdowntext.text == "0")
            {
                Countdowntext.text = "GO!";
                timeUp = true;
                LaunchEvent.Invoke();
            }
            
            // A real-time wait keeps counting even if Time.timeScale changes.
            yield return new WaitForSecondsRealtime(1);

        }

        Countdowntext.text = "";
    }
}
