/*
 * Drives an AI fighter through the same PlayerMove and Punching components the player uses. A
 * NavMeshAgent plans a path to the current target from enemyChar and moves the object, while
 * Update turns it with LookAt. The agent's desired velocity only drives the walk animation. Within
 * stopping distance the fighter punches on a random 1 to 3 second cooldown. GameController sets
 * and clears startGame.
 */
using UnityEngine;

public class ControlAI : MonoBehaviour
{
    public bool startGame;
    public int curEnemy;
    public GameObject[] enemyChar;
    public NavMeshAgent navAgent;
    public GameObject targetBall;
    public Transform targetArea;
    public Transform targetGrappler;
    public bool iGrappler;
    BallStat ballStat;
    public float curAttackCD;
    public float attackMaxCD;
    public float timerCur;
    public float timerMax;

    private GrappleThrow linkGrappleThrow;
    private CharStat linkCharStat;
    private Punching linkPunching;
    [HideInInspector] public PlayerMove linkPlayerMove;

    private void Awake()
    {
        linkGrappleThrow = this.GetComponent<GrappleThrow>();
        linkCharStat = this.GetComponent<CharStat>();
        linkPunching = this.GetComponent<Punching>();
        linkPlayerMove = this.GetComponent<PlayerMove>();
        navAgent = this.GetComponent<NavMeshAgent>();
        // Rotation is left to the LookAt call in Update, so the fighter always faces its target
        // rather than its path.
        navAgent.updateRotation = false;
        navAgent.updatePosition = true;
    }

    void Start()
    {
        curEnemy = 0;
        targetBall = GameObject.FindWithTag("Ball");
        // enemyChar needs at least one entry here.
        navAgent.SetDestination(enemyChar[curEnemy].transform.position);
        // Starting the cooldown full makes the first punch in range come immediately.
        curAttackCD = attackMaxCD;
    }

    // Update is called once per frame
    void Update()
    {
        if (startGame && linkCharStat.deadCheck == false)
        {
            // Resume undoes the Stop that earlier frames issue while in range, unconscious or not
            // started.
            navAgent.Resume();
            transform.LookAt(enemyChar[curEnemy].transform);
            // Moves to the next enemy once the current one has no HP left, and stays on the last one.
            if (enemyChar[curEnemy].GetComponent<CharStat>().curHP <= 0 && curEnemy < enemyChar.Length - 1)
            {
                curEnemy += 1;
            }
            if (enemyChar[curEnemy] != null)
            {
                navAgent.SetDestination(enemyChar[curEnemy].transform.position);
            }
            if (navAgent.remainingDistance > navAgent.stoppingDistance)
            {
                // A nonzero timer means CharStat.StaminaNull is counting, so the fighter stands
                // still while knocked down.
                if (linkCharStat.unconsciousCurCD > 0)
                {
                    linkPlayerMove.Move(Vector3.zero, false);
                    navAgent.Stop();
                }
                else
                {
                    // PlayerMove clamps the velocity to length 1 and turns it into local Forward
                    // and Turn values for the animator.
                    linkPlayerMove.Move(navAgent.desiredVelocity, false);
                    linkPunching.AnimPunching(false);
                }
            }
            else
            {
                linkPlayerMove.Move(Vector3.zero, false);
                navAgent.Stop();
                if (navAgent.remainingDistance <= navAgent.stoppingDistance)
                {
                    if (curAttackCD < attackMaxCD)
                    {
                        linkPunching.AnimPunching(false);
                        curAttackCD += Time.deltaTime;
                    }
                    else
                    {
                        // Punch is true for one frame only. The next frame finds the cooldown
                        // below its maximum and sets it false.
                        linkPunching.AnimPunching(true);
                        // With int arguments, Random.Range excludes the maximum, so the next wait
                        // is 1, 2 or 3 seconds.
                        attackMaxCD = Random.Range(1, 4);
                        curAttackCD = 0;
                    }
                }
            }
        }
        else
        {
            // This branch covers the time before a round, after EndRound, and after death.
            navAgent.Stop();
            linkPlayerMove.Move(Vector3.zero, false);
        }
    }
}
