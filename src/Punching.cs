/*
 * Handles the punch. AnimPunching sets the animator's Punch flag. GiveDamage searches a sphere at
 * damagePoint and hands damageCurrent to each InputDamage found, then plays the hit sound if any
 * collider overlapped.
 */
using UnityEngine;

public class Punching : MonoBehaviour
{
    public AudioClip damageSound;

    public Transform damagePoint;
    public float damageRadius;
    public LayerMask damageMask;

    public float damageCurrent;

    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AnimPunching(bool _press)
    {
        anim.SetBool("Punch", _press);
    }

    public void GiveDamage()
    {
        // damageMask.value is already a bit mask, unlike the layer index GrappleThrow shifts.
        Collider[] _col = Physics.OverlapSphere(damagePoint.position, damageRadius, damageMask.value);
        if (_col.Length > 0)
        {
            try
            {
                // Each overlapping collider whose object has an InputDamage takes damage. A
                // fighter with several such colliders in range is therefore hit once per collider.
                foreach (var obj in _col)
                {
                    InputDamage inputDamage = obj.GetComponent<InputDamage>();
                    if (inputDamage != null)
                    {
                        inputDamage.DamageTranslate(damageCurrent);
                    }
                }

                // The sound plays when anything in the mask overlapped, even if no collider had an
                // InputDamage.
                if(damageSound != null)
                {
                    SoundPlayer.Instance.PlayAtPoint(damageSound, this.transform.position);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        if (damagePoint != null)
        {
            Gizmos.DrawWireSphere(damagePoint.position, damageRadius);
        }
    }
}
