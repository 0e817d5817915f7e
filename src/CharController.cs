/*
 * Turns player input into per-frame calls on the sibling PlayerMove, GrappleThrow and Punching
 * components, but only while startGame is true. GameController.GoGame sets startGame and EndRound
 * clears it.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CharController : MonoBehaviour
{
    public bool startGame;

    private Vector3 m_Move;

    bool jumpCheck;

    private GrappleThrow grappleThrowLink;
    private PlayerMove playerMoveLink;
    private Punching punchingLink;

    private void Awake()
    {
        grappleThrowLink = GetComponent<GrappleThrow>();
        playerMoveLink = GetComponent<PlayerMove>();
        punchingLink = GetComponent<Punching>();
    }
    void Start()
    {
        startGame = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (startGame)
        {
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");

            // The direction uses world axes, not camera axes. Vertical input maps to world forward
            // and horizontal input to world right.
            m_Move = v * Vector3.forward + h * Vector3.right;
            jumpCheck = CrossPlatformInputManager.GetButtonDown("Jump");

            playerMoveLink.Move(m_Move, jumpCheck);
            // GetButtonDown is true only on the frame of the press, so the animator flags get true
            // for one frame and false afterwards.
            grappleThrowLink.PressButton(CrossPlatformInputManager.GetButtonDown("Fire2"));
            punchingLink.AnimPunching(CrossPlatformInputManager.GetButtonDown("Fire1"));
        }
        else
        {
            // A zero move lets the animator settle to idle before a round starts. jumpCheck keeps
            // whatever value it last read.
            playerMoveLink.Move(Vector3.zero, jumpCheck);

        }
    }
}
