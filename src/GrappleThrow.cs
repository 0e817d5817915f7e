/*
 * Lets a fighter grab, carry, throw and drop the ball. PressButton sets the animator's Grapple
 * flag when the hands are empty and its Throw flag when a ball is held. Grappling picks up a free
 * ball within grappleRadius of the arm point and parents it there. Throw and Drop release it. The
 * state is split between ballInArm, the ball field, and the ball's BallStat.grappled, grappler and
 * grapplerMask, which WeaponStat reads. Only the object named "Player" toggles the on-screen throw
 * button.
 */
using UnityEngine;

public class GrappleThrow : MonoBehaviour
{
    private Animator anim;
    public GameObject buttonThrow;

    public Transform grappleArmPoint;
    public Transform throwPoint;
    public float grappleRadius;
    public int grappleMask;

    public bool ballInArm;

    /// <summary>
    /// The reference remains after a throw or drop, so Update can keep comparing the ball's
    /// grappler with this fighter.
    /// </summary>
    GameObject ball;

    // Start is called before the first frame update

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ball != null)
        {
            // ballInArm clears whenever the ball no longer names this fighter, for example after
            // BallStat.StartPosition resets it between rounds.
            if (ball.GetComponent<BallStat>().grappler != this.gameObject)
            {
                ballInArm = false;
            }
        }
    }

    public void StartReset()
    {
        ballInArm = false;
    }


    public void PressButton(bool _press)
    {
        if (ballInArm == true)
        {
            anim.SetBool("Throw", _press);
        }

        else
        {
            GrapAnim(_press);
        }
    }

    public void GrapAnim(bool press)
    {
        anim.SetBool("Grapple", press);
    }

    public void Grappling()
    {
        // grappleMask holds a layer index, and the shift turns it into a bit mask. For example,
        // layer 10 gives 1024.
        Collider[] hitCollider = Physics.OverlapSphere(grappleArmPoint.position, grappleRadius, 1 << grappleMask);

        if (hitCollider != null && hitCollider.Length > 0)
        {
            foreach (var objectCol in hitCollider)
            {
                BallStat ballStat = objectCol.GetComponent<BallStat>();
                if (ballStat != null && ballStat.grappled == false)
                {
                    ball = ballStat.gameObject;

                    // Setting grappled before Grapple makes any other collider of the same ball in
                    // the results fail the check, so the ball is grabbed once.
                    ballStat.grappled = true;
                    // WeaponStat compares this layer with the layer of whatever the ball touches,
                    // so the holder's layer takes no damage.
                    ballStat.grapplerMask = this.gameObject.layer;

                    Grapple(objectCol);
                }
            }
        }
    }

    public void Grapple(Collider collBall)
    {
        collBall.GetComponent<Rigidbody>().useGravity = false;
        // A kinematic body without gravity stays where its parent carries it, with no physics
        // pulling it away.
        collBall.GetComponent<Rigidbody>().isKinematic = true;
        ball.transform.SetParent(grappleArmPoint.transform);
        ball.transform.position = grappleArmPoint.transform.position;
        ball.transform.rotation = grappleArmPoint.transform.rotation;

        ballInArm = true;
        ball.GetComponent<BallStat>().grappler = this.gameObject;

        if (this.gameObject.name == "Player")
        {
            buttonThrow.SetActive(true);
        }
    }

    /// <summary>
    /// Throw assumes a ball was grabbed before, since it uses the ball field without a check.
    /// </summary>
    public void Throw()
    {
        ball.transform.SetParent(null);
        ball.GetComponent<Rigidbody>().useGravity = true;
        ball.GetComponent<Rigidbody>().isKinematic = false;

        ballInArm = false;
        ball.GetComponent<BallStat>().grappler = null;
        ball.GetComponent<BallStat>().grappled = false;

        ball.transform.position = throwPoint.position;
        ball.transform.rotation = throwPoint.rotation;

        // The rotation was just copied from throwPoint, so the impulse of 10 points along
        // throwPoint's forward.
        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * 10, ForceMode.Impulse);

        if (this.gameObject.name == "Player")
        {
            buttonThrow.SetActive(false);
        }
    }

    /// <summary>
    /// CharStat.StaminaNull calls this every frame while the fighter is unconscious, so it must
    /// work with no ball grabbed.
    /// </summary>
    public void Drop()
    {
        if (ball != null)
        {
            ball.transform.SetParent(null);
            ball.GetComponent<Rigidbody>().useGravity = true;
            ball.GetComponent<Rigidbody>().isKinematic = false;
            ballInArm = false;
            ball.GetComponent<BallStat>().grappler = null;
            ball.GetComponent<BallStat>().grappled = false;
        }
        if (this.gameObject.name == "Player")
        {
            buttonThrow.SetActive(false);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        if (grappleArmPoint != null)
        {
            Gizmos.DrawWireSphere(grappleArmPoint.position, grappleRadius);
        }
    }
}
