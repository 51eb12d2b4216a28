/*
 * Runs the Timer mode's countdown. Start shows initialTime, and obstacleMovement launches four
 * obstacles and starts the Timer coroutine. Each coroutine pass spends one second in twenty 0.05
 * second steps, then starts a fresh pass. Near zero it ends the game through the Timer Player,
 * whose gameOverScreen(true) stops time and touch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Timer
{
    public class ObstacleManager : MonoBehaviour
    {
        public GameObject obstacle1;
        public GameObject obstacle2;
        public GameObject obstacle3;
        public GameObject obstacle4;
        public GameObject timerText;
        public GameObject timerRadialIndicator;

        public float countDownTime;
        float velocityFactor = 0.2f;
        public float initialTime = 60f;


        public static ObstacleManager Instance { get; set; }

        // Start is called before the first frame update
        void Start()
        {
            Instance = this;
            countDownTime = initialTime;
            timerText.GetComponent<Text>().text = countDownTime.ToString();

        }

        // Update is called once per frame
        void Update()
        {
            Debug.Log(initialTime - countDownTime);
        }

        public void obstacleMovement()
        {
            float xVelocity = velocityFactor * Screen.width;
            float yVelocity = velocityFactor * Screen.height;

            obstacle1.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle2.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle3.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle4.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);

            StartCoroutine(Timer());


        }

        //timer function that is basically called every 0.05 second 20 times.....
        IEnumerator Timer()
        {
            // Subtracting 0.05 over and over builds float rounding error, so the count may never
            // equal 0 exactly; 0.1 serves as the end threshold.
            if (countDownTime <= 0.1f)
            {
                //stor,gameBackground sound
                SoundManager.Instance.gameBackgroundSound_Pause();

                Player.Instance.gameOverScreen(true);
                yield break;
            }

            // With initialTime at 60, the warning colour applies once the count drops below 15.
            if (countDownTime < (initialTime / 4))
            {
                timerRadialIndicator.GetComponent<Image>().color = new Color32(229, 108, 108, 225);
                timerText.GetComponent<Text>().color = new Color32(229, 108, 108, 225);
            }

            for (int i = 1; i <= 20; i++)
            {
                // WaitForSeconds uses scaled time, so the countdown halts while a collision holds
                // timeScale at 0 and resumes when it is set back to 1.
                yield return new WaitForSeconds(0.05f);
                countDownTime = countDownTime - 0.05f;
                // Casting truncates, so 59.95 shows as 59; fillAmount is the remaining fraction,
                // 0.5 at 30 of 60.
                timerText.GetComponent<Text>().text = ((int)countDownTime).ToString();
                timerRadialIndicator.GetComponent<Image>().fillAmount = countDownTime / initialTime;
                Debug.Log("helloa");
            }
            StartCoroutine(Timer());
        }
    }
}
