/*
 * Counts elapsed time into the text tagged "timer" once speedrun() starts it, which happens only
 * with no powerballs collected. Counting stops when powerballnumber.powerball reaches
 * maxpowerballs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class speedruntimer : MonoBehaviour
{
    public TextMeshProUGUI text;
    public float speed = 1f;
    public float Thetime;

    public bool canspeedrun;
    public powerballnumber powerballs;
    public int maxpowerballs;
    private static GameObject instance;
    public Canvas canvas;
    void Start()
    {
        
        text = GameObject.FindWithTag("timer").GetComponent<TextMeshProUGUI>();
        text.enabled = false;
        powerballs = FindObjectOfType<powerballnumber>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer text and counter are looked up again every frame instead of using the cached
        // fields, so a replaced timer or counter object is still found.
        TextMeshProUGUI timertext = GameObject.FindWithTag("timer").GetComponent<TextMeshProUGUI>();
        powerballnumber ball = FindObjectOfType<powerballnumber>();
        if(canspeedrun == true)
        {
            timertext.enabled = true;
            Thetime += Time.deltaTime * speed;
            

            // Example for Thetime 3725.4: hours floor(3725.4/3600) = 1, minutes floor(125.4/60) =
            // 2, seconds floor(5.4) = 5, giving 01:02:05. The 216000 modulus makes hours wrap back
            // to 00 after 60.
            string hour = Mathf.Floor((Thetime%216000) / 3600).ToString("00");
            string minute = Mathf.Floor((Thetime%3600) / 60).ToString("00");
            string seconds = Mathf.Floor(Thetime%60).ToString("00");

            timertext.text =  hour + ":" + minute + ":" + seconds;
        }
         // Stopping leaves the text visible, showing the final time.
         if(ball.powerball == maxpowerballs)
        {
            canspeedrun = false;
        }
    }

    public void speedrun()
    {
        if(powerballs.powerball == 0) {
        canspeedrun = true;
        text.enabled = true;
        }
    }

}
