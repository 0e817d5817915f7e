using UnityEngine;

/// <summary>
/// Picks up, throws and drops the ball; the actual work runs from animation events.
/// </summary>
public class GrappleThrow : MonoBehaviour
{
    private Animator anim;
    public GameObject buttonThrow;

    public Transform grappleArmPoint;
    public Transform throwPoint;
    public float grappleRadius;
    public int grappleMask;

    public bool ballInArm;

    GameObject tformBall;

    // Start is called before the first frame update

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Someone else taking the ball clears this fighter's ballInArm.
        if (tformBall != null)
        {
            if (tformBall.GetComponent<BallStat>().grappler != this.gameObject)
            {
                ballInArm = false;
            }
        }
    }

    public void StartReset()
    {
        ballInArm = false;
    }


    /// <summary>
    /// The same button throws while the ball is held and grabs while it is not.
    /// </summary>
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
        // The grapple layer is stored as an index and turned into a one-bit mask here.
        Collider[] hitCollider = Physics.OverlapSphere(grappleArmPoint.position, grappleRadius, 1 << grappleMask);

        if (hitCollider != null && hitCollider.Length > 0)
        {
            foreach (var objectCol in hitCollider)
            {
                BallStat ballStat = objectCol.GetComponent<BallStat>();
                // Only a free ball can be taken; the layer saved here lets WeaponStat skip the
                // holder's own team.
                if (ballStat != null && ballStat.grappled == false)
                {
                    tformBall = ballStat.gameObject;

                    ballStat.grappled = true;
                    ballStat.grapplerMask = this.gameObject.layer;

                    Grapple(objectCol);
                }
            }
        }
    }

    public void Grapple(Collider collBall)
    {
        collBall.GetComponent<Rigidbody>().useGravity = false;
        collBall.GetComponent<Rigidbody>().isKinematic = true;
        tformBall.transform.SetParent(grappleArmPoint.transform);
        tformBall.transform.position = grappleArmPoint.transform.position;
        tformBall.transform.rotation = grappleArmPoint.transform.rotation;

        ballInArm = true;
        tformBall.GetComponent<BallStat>().grappler = this.gameObject;

        // The throw button is shown only for the object named Player.
        if (this.gameObject.name == "Player")
        {
            buttonThrow.SetActive(true);
        }
    }

    public void Throw()
    {
        tformBall.transform.SetParent(null);
        tformBall.GetComponent<Rigidbody>().useGravity = true;
        tformBall.GetComponent<Rigidbody>().isKinematic = false;

        ballInArm = false;
        tformBall.GetComponent<BallStat>().grappler = null;
        tformBall.GetComponent<BallStat>().grappled = false;

        tformBall.transform.position = throwPoint.position;
        tformBall.transform.rotation = throwPoint.rotation;

        // The impulse of 10 pushes along the throw point's forward direction.
        tformBall.GetComponent<Rigidbody>().AddForce(tformBall.transform.forward * 10, ForceMode.Impulse);

        if (this.gameObject.name == "Player")
        {
            buttonThrow.SetActive(false);
        }
    }

    /// <summary>
    /// Safe with no ball; it runs whenever stamina hits zero.
    /// </summary>
    public void Drop()
    {
        if (tformBall != null)
        {
            tformBall.transform.SetParent(null);
            tformBall.GetComponent<Rigidbody>().useGravity = true;
            tformBall.GetComponent<Rigidbody>().isKinematic = false;
            ballInArm = false;
            tformBall.GetComponent<BallStat>().grappler = null;
            tformBall.GetComponent<BallStat>().grappled = false;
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
