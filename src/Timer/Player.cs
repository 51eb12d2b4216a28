using UnityEngine;
using UnityEngine.UI;

namespace Timer
{
    /// <summary>
    /// Timer-mode ball. It keeps the score and respawns stars, and game over freezes time.
    /// </summary>
    public class Player : MonoBehaviour
    {
        //instance of Player class
        public static Player Instance { get; set; }

        //stores data from star prefab
        public GameObject starPrefab;

        //data for score text
        int score;
        public GameObject scoreText;

        //data for game over
        public GameObject gameOverScore;
        public GameObject gameOverBestScore;
        public GameObject gameOverPanel;

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        Vector3 posForNewStar;


        // Start is called before the first frame update
        void Start()
        {
            //get the instance of the player class
            Instance = this;
            //intial call to set score text
            scoreText.GetComponent<Text>().text = score.ToString();

            // Seeds the best score with 0 on first run, so later reads of this key start from a
            // stored value.
            if (PlayerPrefs.HasKey("TimerBestScore"))
            {
            }
            else
            {
                //set playerpref if condition satisifes
                PlayerPrefs.SetInt("TimerBestScore", 0);
            }
        }

        // Update is called once per frame
        void Update()
        {
        }

        //for collision detection
        void OnCollisionEnter2D(Collision2D col)
        {
            //if collided with wall
            if (col.gameObject.tag == "Wall")
            {
                // Hitting a wall does nothing here. InputController keeps the ball in bounds.
                Debug.Log("Collided with wall");
            }
            //if collided with obstacle
            else if (col.gameObject.tag == "Obstacle")
            {
                // Here gameOverScreen(true) freezes time itself, so this branch does not set
                // timeScale.
                Debug.Log("Collided with Obstacle");

                //stor,gameBackground sound
                SoundManager.Instance.gameBackgroundSound_Pause();

                //store endgame music
                SoundManager.Instance.gameEndSound();

                //users leaderboard score is increased here
                GPServices.Instance.sendScore(score, GPGSIds.leaderboard_timer);

                //set Game Over screen
                gameOverScreen(true);

                //show the banner add
                AdManager.Instance.ShowBanner();


            }
            //if collided with star
            else if (col.gameObject.tag == "Star")
            {
                // Each star adds one point and is replaced by one new star.
                Debug.Log("Collided with Star");

                //store star sound
                SoundManager.Instance.gameStarSound();

                //increase score
                score = score + 1;

                //update the score text
                scoreText.GetComponent<Text>().text = score.ToString();

                //destroy the collided star
                Destroy(col.gameObject);

                // The new star spawns at a random spot inside the walls.
                Instantiate(starPrefab, InputController.Instance.randomPosition(), Quaternion.identity, transform.parent);
            }
        }

        //this is called when game is over, also to bring up the game over score
        public void gameOverScreen(bool val)
        {
            //update the score
            gameOverScore.GetComponent<Text>().text = score.ToString();

            // Only a strictly higher score replaces the best. A tie leaves the stored value alone.
            if (score > (PlayerPrefs.GetInt("TimerBestScore")))
            {
                //change best score in memory
                PlayerPrefs.SetInt("TimerBestScore", score);
            }

            //just to display best score on game over texts
            gameOverBestScore.GetComponent<Text>().text = "BEST : " + (PlayerPrefs.GetInt("TimerBestScore")).ToString();

            //set the game over panel
            if (val == true)
            {
                // Freezing time here also pauses the countdown, since it waits in scaled time.
                Time.timeScale = 0;
                InputController.Instance.canDetectTouch = false;
            }
            // Passing false hides the panel without resetting time. Callers restore timeScale
            // themselves.
            gameOverPanel.SetActive(val);


        }


    }

}
