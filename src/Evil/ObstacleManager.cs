/*
 * Holds four obstacle bodies and launches them together when the Evil InputController first
 * accepts a player move; their speed scales with the screen size.
 */
using UnityEngine;

namespace Evil
{
    public class ObstacleManager : MonoBehaviour
    {
        public GameObject obstacle1;
        public GameObject obstacle2;
        public GameObject obstacle3;
        public GameObject obstacle4;

        float velocityFactor = 0.18f;

        public static ObstacleManager Instance { get; set; }

        // Start is called before the first frame update
        void Start()
        {
            Instance = this;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void obstacleMovement()
        {
            // Each axis scales with its own screen dimension, so a 1080 by 1920 screen gives every
            // obstacle velocity (194.4, 345.6).
            float xVelocity = velocityFactor * Screen.width;
            float yVelocity = velocityFactor * Screen.height;

            obstacle1.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle2.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle3.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle4.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
        }

  






    }
}
