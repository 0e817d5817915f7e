/*
 * Makes the ball a weapon while it is held. FixedUpdate copies the held state and the holder's
 * layer from BallStat. A trigger contact with a collider on a different layer then deals damage
 * through InputDamage. BallStat turns the collider into a trigger while the ball is held, so those
 * contacts arrive here.
 */
using UnityEngine;

public class WeaponStat : MonoBehaviour
{
    public bool damageTrue;
    public float damage;
    public int grapplerMask;

    private BallStat linkBallStat;

    private void Awake()
    {
        linkBallStat = GetComponent<BallStat>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (grapplerMask != linkBallStat.grapplerMask)
        {
            grapplerMask = linkBallStat.grapplerMask;
        }

        // The copy can trail BallStat by up to one physics step after a grab or release.
        damageTrue = linkBallStat.grappled;
    }

    private void OnTriggerEnter(Collider collider)
    {
        // Hits on the holder's own layer are skipped, so a held ball does not damage anything on
        // the holder's layer.
        if (damageTrue == true && collider.gameObject.layer != grapplerMask)
        {
            InputDamage inputDamage = collider.GetComponent<InputDamage>();
            if (inputDamage != null)
            {
                inputDamage.DamageTranslate(damage);
                Debug.Log("collider.gameObject.layer = " + collider.gameObject.layer);
            }
        }
    }
}
