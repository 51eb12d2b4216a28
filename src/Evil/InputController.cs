using UnityEngine;

namespace Evil
{
    /// <summary>
    /// Moves the Evil-mode ball from the joystick, keeps it inside the walls and starts every
    /// hazard on the first move.
    /// </summary>
    public class InputController : MonoBehaviour
    {
        //ref for player
        public GameObject player;

        //store players position and extents
        float playerNewPosX, playerNewPosY;
        /// <summary>
        /// This is the collider's half-size. It insets the wall limits so the edge of the ball, not
        /// its centre, stops at the wall.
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
            // Records the current mode for GPServices.
            GPServices.Instance.currentScene = "Evil";
            // Read once at start. If the ball is rescaled later, the limits will not follow.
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
                // The joystick axis is added straight onto the position, so a full stick moves the
                // ball 1 unit per frame. Speed therefore depends on frame rate.
                playerNewPosY = playerPosition.y + CnControls.CnInputManager.GetAxis("Vertical");

                //check if new position is within the extents and then (activating the obstacle so as to stop the player after game begins) update position
                if (playerNewPosY >= bottomWall.transform.position.y + playerExtents.y)
                {
                    // Each axis is checked on its own, so the ball can still slide along a wall it
                    // is pressed against. A move that would cross a wall is dropped, not clamped.
                    if (playerNewPosY <= topWall.transform.position.y - playerExtents.y)
                    {

                        player.transform.position = new Vector3(player.transform.position.x, playerNewPosY, 0);
                        // The first accepted move is what starts the round.
                        activateObstacles();
                    }
                }
                // The X test uses the Y already applied above, so the two axes never block each
                // other.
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
            // Runs only once per scene load. Later moves do not restart or re-push the hazards.
            if(gameActivated == false)
            {
                ObstacleManager.Instance.obstacleMovement();
                EvilController.Instance.evilMovement();
                gameActivated = true;
            }
        }

        //to randomly position the star (the parameters mean 30 pixels is added to the each extreme end for safe spawning of start)
        public Vector3 randomPosition()
        {
            // The 30-unit margin keeps a new star off the walls. For example, walls at x=-500 and
            // 500 give a spawn range of -470 to 470. If the walls were less than 60 units apart,
            // the range would be inverted.
            float randomXPosition = Random.Range(leftWall.transform.position.x + 30, rightWall.transform.position.x - 30);
            float randomYPosition = Random.Range(bottomWall.transform.position.y + 30, topWall.transform.position.y - 30);
            return new Vector3(randomXPosition, randomYPosition, 0);
        }
    }
}
