using UnityEngine;

/// <summary>
/// The shop window, loaded from Resources on first use and then brought to the front.
/// </summary>
public class ShopUI : MonoBehaviour
{
    const string PREFAB_NAME = "ShopUI";
    static public ShopUI Instance;

    private void Awake()
    {
        Instance = this;
    }

    public static void Show()
    {
        if (Instance == null)
        {
            Instantiate(Resources.Load<ShopUI>(PREFAB_NAME));
        }
        UIManager.SetToFront(Instance.GetComponent<Canvas>());
    }
}
