/*
 * Counts down a seven-minute level timer in ConstantClass.mytime and shows it as mm:ss on this
 * object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCounter : MonoBehaviour
{

    private float TimerForMinutes;
    private float TimerForSeconds;

    private Text TimerMinutesText;
    // Use this for initialization
    void Start()
    {
        ConstantClass.mytime = 420;
        TimerMinutesText = gameObject.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        if (ConstantClass.mytime > 0.4)
        {
            ConstantClass.mytime -= Time.deltaTime;
            // Example: 125.7 seconds shows as 02:05.
            TimerForMinutes = Mathf.Floor(ConstantClass.mytime / 60);
            TimerForSeconds = Mathf.Floor(ConstantClass.mytime % 60);
            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
        }

        else if (ConstantClass.mytime < 0.5)
        {

            // Counting stops once the time reaches 0.4 or less, which is below 0.5, so from then
            // on every frame sets the failed flags.
            ConstantClass.isLevelFailed = true;
            ConstantClass.isLevelFailedTime = true;

        }
    }
}
