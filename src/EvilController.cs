/*
 * Sets four bodies moving once the Evil InputController calls evilMovement on the player's first
 * accepted move: top and bottom get opposite horizontal speeds of 80, left and right opposite
 * vertical speeds of 80.
 */
using UnityEngine;

public class EvilController : MonoBehaviour
{
    public static EvilController Instance { get; set; }
    public GameObject evilTop;
    public GameObject evilBottom;
    public GameObject evilLeft;
    public GameObject evilRight;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void evilMovement()
    {
        evilTop.GetComponent<Rigidbody2D>().velocity = new Vector2(80, 0);
        evilBottom.GetComponent<Rigidbody2D>().velocity = new Vector2(-80, 0);
        evilLeft.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 80);
        evilRight.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -80);
    }
}
