/*
 * Tracks whether a fighter holds the ball and returns the ball to the scene's start marker.
 * GrappleThrow sets grappled, grappler and grapplerMask when a fighter grabs or releases the ball.
 * WeaponStat reads grappled and grapplerMask each physics step. GameController.NewRound calls
 * StartPosition between rounds.
 */
using UnityEngine;

public class BallStat : MonoBehaviour
{
    public Transform startPosition;
    public bool grappled;
    public int grapplerMask;
    public GameObject grappler;
    private GameController linkGameController;

    private void Awake()
    {
        linkGameController = FindObjectOfType<GameController>();
    }

    void Start()
    {
        if (GameObject.Find("BallStartPosition") != null)
        {
            startPosition = GameObject.Find("BallStartPosition").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Update reapplies the flag every frame, so the collider is a trigger exactly while the
        // ball is held. A held ball therefore passes through bodies instead of colliding. Its
        // contacts arrive as trigger events, which WeaponStat turns into damage.
        if (grappled)
        {
            this.gameObject.GetComponent<Collider>().isTrigger = true;
        }
        else
        {
            this.gameObject.GetComponent<Collider>().isTrigger = false;
        }
    }

    public void StartPosition()
    {
        // Detaching and clearing the grab state comes first. A fighter's GrappleThrow sees
        // grappler change away from itself and drops its ballInArm.
        this.transform.SetParent(null);
        grappled = false;
        grappler = null;

        if (startPosition != null)
        {
            this.gameObject.transform.position = startPosition.position;
            this.gameObject.transform.rotation = startPosition.rotation;
            // Velocity is zeroed only when the marker exists, so a ball without a marker keeps
            // moving where it is.
            this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
        else
        {
            Debug.Log("Start position for " + this.gameObject.name + "not found!");
        }
    }
}
