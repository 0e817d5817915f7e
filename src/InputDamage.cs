/*
 * Passes hits from Punching and WeaponStat to the CharStat on this object or a parent, as stamina
 * damage plus half as much HP damage. For example, 20 becomes 20 stamina and 10 HP.
 */
using UnityEngine;

public class InputDamage : MonoBehaviour
{
    CharStat charStatLink;

    private void Awake()
    {
        charStatLink = GetComponentInParent<CharStat>();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DamageTranslate(float damage)
    {
        charStatLink.TakeDamage(damage, damage / 2);
    }
}
