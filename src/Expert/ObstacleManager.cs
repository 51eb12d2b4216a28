/*
 * Spins two knobs every frame and, on the player's first accepted move in the Expert scene,
 * launches four obstacle bodies with a velocity scaled to the screen size.
 */
using UnityEngine;

namespace Expert
{
    public class ObstacleManager : MonoBehaviour
    {
        public GameObject obstacle1;
        public GameObject obstacle2;
        public GameObject obstacle3;
        public GameObject obstacle4;

        public GameObject knob1;
        public GameObject knob2;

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
            // Turns at 70 degrees per second by frame time, in opposite directions; once game over
            // sets timeScale to 0, deltaTime is 0 and the knobs stop.
            knob1.transform.Rotate(0, 0, 70 * Time.deltaTime);
            knob2.transform.Rotate(0, 0, -70 * Time.deltaTime);

        }

        public void obstacleMovement()
        {
            float xVelocity = velocityFactor * Screen.width;
            float yVelocity = velocityFactor * Screen.height;

            obstacle1.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle2.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle3.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
            obstacle4.GetComponent<Rigidbody2D>().velocity = new Vector2(xVelocity, yVelocity);
        }
    }
}
