/*
 * Starts four obstacles moving. InputController calls this once, on the player's first accepted
 * move.
 */
using UnityEngine;

namespace Classic {
    public class ObstacleManager : MonoBehaviour
    {
        public static ObstacleManager Instance{ set; get; }
        public GameObject obstacle1,obstacle2,obstacle3,obstacle4;
        /// <summary>
        /// Velocity is this fraction of the screen size in pixels per second.
        /// </summary>
        float velocityFactor=0.18f;
        void Start()
        {
            Instance = this;    
        }
        public void obstacleMovement(){
        // For example, on a 1080x1920 screen each obstacle gets a velocity of (194.4, 345.6).
        float x= velocityFactor*Screen.width;
        float y=velocityFactor*Screen.height;
        obstacle1.GetComponent<Rigidbody2D>().velocity = new Vector2(x,y);
        obstacle2.GetComponent<Rigidbody2D>().velocity = new Vector2(x,y);
        obstacle3.GetComponent<Rigidbody2D>().velocity = new Vector2(x,y);
        obstacle4.GetComponent<Rigidbody2D>().velocity = new Vector2(x,y);
        
        }
    }
}
