/*
 * Moves the player by on-screen joystick axes while the primary pointer is held, keeping it inside
 * four wall objects, and starts the obstacles the first time the player moves. Start caches the
 * player's circle-collider half size and position. Each frame, the axis values are added to the
 * saved position, and the two axes are checked and applied separately. Because of that, a move
 * blocked on one axis can still slide along the other. The static Instance lets other scripts turn
 * touch detection off and on and ask for random spawn points inside the walls.
 */
using UnityEngine;

namespace Classic {
    public class InputController : MonoBehaviour
    {
        public static InputController Instance{set;get;}
        /// <summary>
        /// When false, Update ignores all input; the Manager sets it back to true on replay and on
        /// the rewarded continue.
        /// </summary>
        public bool canDetectTouch=true;
        public GameObject player;
        float playerNewPosX,playerNewPosY;
        Vector3 playerExtents;
        public GameObject topWall;
        public GameObject bottomWall;
        public GameObject leftWall;
        public GameObject rightWall;
        Vector3 playerPosition;
        bool gameActivated;
        void Start()
        {
            // Instance is only assigned here, so it stays null until this component's Start has
            // run.
            Instance=this;
            GPServices.Instance.currentScene = "Classic";
            // Half of the collider's world size, used as the margin from each wall so the whole
            // circle stays inside.
            playerExtents=player.GetComponent<CircleCollider2D>().bounds.extents;
            playerPosition=player.transform.position;
            
            Debug.Log("topwall : "+topWall.transform.position);
            Debug.Log("bottomwall : "+bottomWall.transform.position);
            Debug.Log("leftwall : "+leftWall.transform.position);
            Debug.Log("rightwall : "+rightWall.transform.position);
            Debug.Log("PlayerPosition : "+player.transform.position);
            Debug.Log("PlayerExtents : "+playerExtents);
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButton(0) && canDetectTouch)
             {
                // Axis input is added to the position saved at Start or at the end of the previous
                // touch frame, not to the live transform.
                playerNewPosX=playerPosition.x+CnControls.CnInputManager.GetAxis("Horizontal");
                playerNewPosY=playerPosition.y+CnControls.CnInputManager.GetAxis("Vertical");
             // Y is accepted only if the circle fits between the walls, e.g. with bottom wall
             // y=-100 and extent 10, the new Y must be at least -90.
             if(playerNewPosY>=bottomWall.transform.position.y+playerExtents.y)
                if(playerNewPosY<=topWall.transform.position.y-playerExtents.y)
                    {
                        // Only Y changes here, and z is forced to 0.
                        player.transform.position = new Vector3 (player.transform.position.x , playerNewPosY,0); 
                        activateObstacles();
                    }
                 // X is tested against the left and right walls in the same way, independent of
                 // whether the Y move was accepted.
                 if (playerNewPosX >= leftWall.transform.position.x+playerExtents.x)
                    if(playerNewPosX <= rightWall.transform.position.x-playerExtents.x)
                    {
                        player.transform.position = new Vector3 (playerNewPosX, player.transform.position.y ,0);
                        activateObstacles();
                    }
                 
                 // Saving the result here makes the next frame start from wherever the accepted
                 // moves left the player.
                 playerPosition=player.transform.position;
       
             }
       
    }
    void activateObstacles()
    {
        // The flag makes the obstacles start on the first accepted move only, once per
        // InputController instance.
        if(!gameActivated)
        {
        ObstacleManager.Instance.obstacleMovement();
        gameActivated=true;
        }
    }
    public Vector3 randomPosition()
    {
        // Keeps 30 units away from each wall on both axes.
        float x = Random.Range(leftWall.transform.position.x+30f, rightWall.transform.position.x-30f);
        float y = Random.Range(bottomWall.transform.position.y+30f, topWall.transform.position.y-30f);
        return new Vector3(x,y, 0f);
    }
    }
}
