/*
 * Turns a world-space move direction into the animator's Forward and Turn values and passes on the
 * jump flag. CharController and ControlAI both call Move every frame.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    //Animator
    private Animator anim;
    float turnAmount;
    float forwardAmount;

    [SerializeField] float animSpeedMultiplier = 1f;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Move(Vector3 move, bool jump)
    {
        // Longer vectors are cut to length 1. For example, (1, 0, 1) has length 1.414 and becomes
        // about (0.707, 0, 0.707), while shorter input keeps its length.
        if (move.magnitude > 1f)
        {
            move.Normalize();
        }

        move = transform.InverseTransformDirection(move);
        // After the local-space conversion, Turn is the angle off the facing direction in radians:
        // 0 straight ahead, π/2 to the right, π behind.
        turnAmount = Mathf.Atan2(move.x, move.z);
        forwardAmount = move.z;



        AnimatorUpdate(move, jump);
    }

    void AnimatorUpdate(Vector3 move, bool jumping)
    {
        // A damp time of 0.1 s eases the parameters toward their targets instead of jumping.
        anim.SetFloat("Forward", forwardAmount, 0.1f, Time.deltaTime);
        anim.SetFloat("Turn", turnAmount, 0.1f, Time.deltaTime);

        anim.SetBool("Jump", jumping);
    }
}
