using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fighter's bars: stamina (also the unconscious timer) and HP.
/// </summary>
public class CharUI : MonoBehaviour
{
    public Image linkStaminaBar;
    public Image linkHPBar;

    public void UpdateHP(float stamina, float staminaMax, float hp, float hpMax)
    {
        linkStaminaBar.fillAmount = stamina / staminaMax;
        linkHPBar.fillAmount = hp / hpMax;
    }
}
