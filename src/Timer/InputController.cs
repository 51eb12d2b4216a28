using UnityEngine;

namespace Timer
{
    /// <summary>
    /// Moves the Timer-mode ball from the joystick, keeps it inside the walls and starts the
    /// obstacles and the countdown on the first move.
    /// </summary>
    public class InputController : MonoBehaviour
    {
        //ref for player
        public GameObject player;

        //store players position and extents
        float playerNewPosX, playerNewPosY;
        /// <summary>
        /// This half-size insets the wall limits so the edge of the ball stops at the wall.
        /// </summary>
        Vector3 playerExtents;

        //these walls are initial coordinates set from unity just to find the constraints for the player to not move
        public GameObject topWall, bottomWall, leftWall, rightWall;

        //store players original position as well
        Vector3 playerPosition;

        //to set the obstacles so that the player can stop
        bool gameActivated;

        //to disable touch 
        public bool canDetectTouch = true;

        //to get the init ref
        public static InputController Instance { get; set; }

        // Start is called before the first frame update
        void Start()
        {
            //get instance and calculate player extends to limit him
            Instance = this;
            // The round starts inactive, so the first accepted move is what launches it.
            gameActivated = false;
            // Records the current mode for GPServices.
            GPServices.Instance.currentScene = "Timer";
            playerExtents = player.GetComponent<CircleCollider2D>().bounds.extents;
            playerPosition = player.transform.position;

            //for debugging
            Debug.Log("topwall : " + topWall.transform.position);
            Debug.Log("bottomwall : " + bottomWall.transform.position);
            Debug.Log("leftwall : " + leftWall.transform.position);
            Debug.Log("rightwall : " + rightWall.transform.position);
            Debug.Log("PlayerPosition : " + player.transform.position);
            Debug.Log("PlayerExtents : " + playerExtents);

        }

        // Update is called once per frame
        void Update()
        {
            //when screen is clicked;
            if (Input.GetMouseButton(0) && canDetectTouch == true)
            {
                //store the joystick inputs
                playerNewPosX = playerPosition.x + CnControls.CnInputManager.GetAxis("Horizontal");
                // The raw axis is added each frame, so movement speed depends on frame rate.
                playerNewPosY = playerPosition.y + CnControls.CnInputManager.GetAxis("Vertical");

                //check if new position is within the extents and then (activating the obstacle so as to stop the player after game begins) update position
                if (playerNewPosY >= bottomWall.transform.position.y + playerExtents.y)
                {
                    // Each axis is tested on its own, so the ball can slide along a wall. A move
                    // that would cross a wall is dropped for that axis.
                    if (playerNewPosY <= topWall.transform.position.y - playerExtents.y)
                    {

                        player.transform.position = new Vector3(player.transform.position.x, playerNewPosY, 0);
                        // The first accepted move starts both the obstacles and the countdown.
                        activateObstacles();
                    }
                }
                // The X test runs after Y has already been applied.
                if (playerNewPosX >= leftWall.transform.position.x + playerExtents.x)
                {
                    if (playerNewPosX <= rightWall.transform.position.x - playerExtents.x)
                    {
                        player.transform.position = new Vector3(playerNewPosX, player.transform.position.y, 0);
                        activateObstacles();
                    }
                }

                //continously update player position
                playerPosition = player.transform.position;
            }

        }

        //function to activate the obstacles
        void activateObstacles()
        {
            // Guards against starting a second countdown coroutine, which would make the timer
            // count down twice as fast.
            if (gameActivated == false)
            {
                ObstacleManager.Instance.obstacleMovement();
                gameActivated = true;
            }
        }

        //to randomly position the star (the parameters mean 30 pixels is added to the each extreme end for safe spawning of start)
        public Vector3 randomPosition()
        {
            // The 30-unit margin keeps stars off the walls. For example, walls at -400 and 400
            // give a range of -370 to 370.
            float randomXPosition = Random.Range(leftWall.transform.position.x + 30, rightWall.transform.position.x - 30);
            float randomYPosition = Random.Range(bottomWall.transform.position.y + 30, topWall.transform.position.y - 30);
            return new Vector3(randomXPosition, randomYPosition, 0);
        }
    }
}
