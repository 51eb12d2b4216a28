using UnityEngine;
using UnityEngine.UI;

namespace Expert
{
    /// <summary>
    /// Expert-mode ball. It keeps the score, turns an obstacle hit into game over and respawns
    /// stars.
    /// </summary>
    public class Player : MonoBehaviour
    {
        //instance of Player class
        public static Player Instance { get; set; }

        //stores data from star prefab
        public GameObject starPrefab;

        //data for score text
        public int score;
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
            if (PlayerPrefs.HasKey("ExpertBestScore"))
            {
            }
            else
            {
                //set playerpref if condition satisifes
                PlayerPrefs.SetInt("ExpertBestScore", 0);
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
                // The score goes to the leaderboard and the best score is saved before time is
                // frozen.
                Debug.Log("Collided with Obstacle");

                //stor,gameBackground sound
                SoundManager.Instance.gameBackgroundSound_Pause();

                //store endgame music
                SoundManager.Instance.gameEndSound();

                //users leaderboard score is increased here
                GPServices.Instance.sendScore(score, GPGSIds.leaderboard_expert);

                //set Game Over screen
                gameOverScreen(true);

                //show the banner add
                AdManager.Instance.ShowBanner();

                //pause game
                Time.timeScale = 0;
                // Time.timeScale = 0 stops physics, but it does not stop Update. Touch is switched
                // off so the ball stays still on the game-over screen.
                InputController.Instance.canDetectTouch = false;

            }
            //if collided with star
            else if (col.gameObject.tag == "Star")
            {
                Debug.Log("Collided with Star");

                //store star sound
                SoundManager.Instance.gameStarSound();

                //increase score
                score = score + 1;

                //update the score text
                scoreText.GetComponent<Text>().text = score.ToString();

                //destroy the collided star
                Destroy(col.gameObject);

                // Each collected star gets exactly one replacement at a random spot inside the
                // walls.
                Instantiate(starPrefab, InputController.Instance.randomPosition(), Quaternion.identity, transform.parent);
            }
        }

        //this is called when game is over, also to bring up the game over screen
        public void gameOverScreen(bool val)
        {
            //update the score
            gameOverScore.GetComponent<Text>().text = score.ToString();

            // Only a strictly higher score replaces the best. A tie leaves the stored value alone.
            if (score > (PlayerPrefs.GetInt("ExpertBestScore")))
            {
                //change best score in memory
                PlayerPrefs.SetInt("ExpertBestScore", score);
            }

            //just to display best score on game over texts
            gameOverBestScore.GetComponent<Text>().text = "BEST : " + (PlayerPrefs.GetInt("ExpertBestScore")).ToString();

            //set the game over panel
            gameOverPanel.SetActive(val);
        }
    }
}
