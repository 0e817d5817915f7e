/*
 * Holds a fighter's stamina, HP and unconsciousness timer. It switches the body between animated
 * mode, with one main collider and a physics body, and ragdoll mode, with the child colliders and
 * bodies physical. Damage arrives through TakeDamage. Stamina at or below zero puts the fighter
 * into ragdoll mode through StaminaNull, which runs every frame and counts the unconscious timer
 * up. When the timer ends, stamina refills and the next Update restores animated mode. HP at or
 * below zero calls Dead, which reports to GameController. fighterNumber 0 marks the player and any
 * other value marks an AI fighter.
 */
using UnityEngine;

public class CharStat : MonoBehaviour
{
    public int fighterNumber;
    public Transform startPosition;
    public Animator anim;

    public Collider mainCollider;
    public Collider[] ragdollColliders;

    public Rigidbody mainRB;
    public Rigidbody[] ragdollRB;

    public float staminaCurrent;
    public float staminaMax;

    public float curHP;
    public float maxHP;

    public Transform bodyPart;

    public float unconsciousCurCD;
    public float unconsciousMaxCD;

    public bool deadCheck;

    private GameController linkGameController;
    private CharUI linkCharUI;
    private GrappleThrow linkGrappleThrow;

    private void Awake()
    {
        //For death
        mainCollider = GetComponent<Collider>();
        // GetComponentsInChildren also returns components on this object itself, so mainCollider
        // and mainRB are inside these arrays too. StaminaFull and StaminaNull rely on that when
        // they set the main parts after the loops.
        ragdollColliders = GetComponentsInChildren<Collider>(true);

        mainRB = GetComponent<Rigidbody>();
        ragdollRB = GetComponentsInChildren<Rigidbody>(true);
        //Anim
        anim = GetComponent<Animator>();

        linkCharUI = GetComponentInChildren<CharUI>();
        linkGrappleThrow = GetComponent<GrappleThrow>();

        linkGameController = FindObjectOfType<GameController>();
    }

    void Start()
    {
        staminaCurrent = staminaMax;
        curHP = maxHP;

        // Start fills stamina and HP from their maxima, then forces animated mode whatever the
        // prefab's starting state was.
        StaminaFull();
    }

    // Update is called once per frame
    void Update()
    {
        // Update runs StaminaNull every frame during unconsciousness, which advances the timer.
        // StaminaNull sets staminaCurrent exactly to staminaMax when the timer ends, so the
        // equality test then catches it and StaminaFull runs.
        if (staminaCurrent <= 0 && deadCheck == false)
        {
            StaminaNull();
        }
        else if (staminaCurrent == staminaMax)
        {
            StaminaFull();
        }
    }

    public void TakeDamage(float damageStamina, float damageHP)
    {
        // Neither value is clamped, so both can go below zero. For example, InputDamage passing
        // (20, 10) to a fighter with 15 stamina leaves -5.
        staminaCurrent -= damageStamina;
        curHP -= damageHP;
        // The stamina bar shows stamina here. While unconscious, StaminaNull sends the timer
        // values in the same slots instead.
        linkCharUI.UpdateHP(staminaCurrent, staminaMax, curHP, maxHP);
        if (staminaCurrent <= 0)
        {
            StaminaNull();
        }
        else
        {
            anim.SetBool("TakeDamage", true);
        }


        // deadCheck keeps Dead from running its end-of-life work twice for repeated hits or falls.
        if (curHP <= 0 && deadCheck == false)
        {
            Dead();
        }
    }

    public void Dead()
    {
        // AI fighters need a ControlAI. The agent and the movement animation are halted so the
        // body stops at once.
        if (fighterNumber != 0 && deadCheck == false)
        {
            GetComponent<ControlAI>().navAgent.Stop();
            GetComponent<ControlAI>().linkPlayerMove.Move(Vector3.zero, false);
            linkGameController.fragCounter++;
            // Three frags hard-code the enemy count; deadCheck keeps a fighter from counting twice.
            if (linkGameController.fragCounter >= 3)
            {
                linkGameController.EndRound(false);
            }
            deadCheck = true;
        }
        // The player's death ends the round as a loss.
        if (fighterNumber == 0 && deadCheck == false)
        {
            linkGameController.EndRound(true);
            deadCheck = true;
        }
    }

    public void StartPosition()
    {
        if (startPosition != null)
        {
            this.gameObject.transform.position = startPosition.position;
            this.gameObject.transform.rotation = startPosition.rotation;
        }
        else
        {
            Debug.Log("Start position for " + this.gameObject.name + "not found!");
        }
    }

    public void StopTakeDamageAnim()
    {
        anim.SetBool("TakeDamage", false);
    }

    void StaminaFull()
    {
        if (!anim.enabled)
        {
            anim.enabled = true;
        }
        foreach (Collider col in ragdollColliders)
        {
            if (col.enabled)
            {
                // The loop turns off every collider, including mainCollider. Only the step after
                // the loop turns the main one back on, so that step must stay after the loop.
                col.enabled = false;
            }
        }
        if (!mainCollider.enabled)
        {
            mainCollider.enabled = true;
        }
        foreach (Rigidbody rb in ragdollRB)
        {
            if (!rb.isKinematic)
            {
                // The same order applies here: every body is made kinematic, and mainRB is made
                // non-kinematic afterwards.
                rb.isKinematic = true;
            }
        }
        if (mainRB.isKinematic)
        {
            mainRB.isKinematic = false;
        }
    }

    void StaminaNull()
    {
        anim.SetBool("TakeDamage", false);
        // This mirrors StaminaFull: all colliders and bodies become physical, then the main ones
        // are switched off after the loops.
        foreach (Collider col in ragdollColliders)
        {
            if (!col.enabled)
            {
                col.enabled = true;
            }
        }
        if (mainCollider.enabled)
        {
            mainCollider.enabled = false;
        }
        foreach (Rigidbody rb in ragdollRB)
        {
            if (rb.isKinematic)
            {
                rb.isKinematic = false;
            }
        }
        if (!mainRB.isKinematic)
        {
            mainRB.isKinematic = true;
        }
        if (anim.enabled)
        {
            anim.enabled = false;
        }

        // Any ball the fighter holds is released when it collapses.
        linkGrappleThrow.Drop();

        if (unconsciousCurCD < unconsciousMaxCD)
        {
            // The timer advances only for a living fighter. A dead fighter lies in ragdoll with
            // its timer stopped.
            if (deadCheck == false)
            {
                unconsciousCurCD += Time.deltaTime;
                linkCharUI.UpdateHP(unconsciousCurCD, unconsciousMaxCD, curHP, maxHP);
            }
            // The root follows the ragdoll. The second line puts bodyPart at the root's new spot,
            // which is where bodyPart was unless moving the root carried it along.
            transform.position = bodyPart.position;
            bodyPart.position = transform.position;
        }
        else
        {
            // For example, with unconsciousMaxCD 3 the fighter stays down about 3 s. Then stamina
            // refills and the timer resets for the next knockdown.
            staminaCurrent = staminaMax;
            unconsciousCurCD = 0;
        }
    }
}
