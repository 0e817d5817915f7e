using UnityEngine;

/// <summary>
/// Colors the fighters in order, starting from the saved player color and wrapping around.
/// </summary>
public class ColorChanger : MonoBehaviour
{
    public ColorChange[] colorChange;
    public int currentColor;

    private void Awake()
    {
        currentColor = PlayerPrefs.GetInt("PlayerColor");
    }

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < colorChange.Length; i++)
        {
            colorChange[i].ChangeMaterial(currentColor);
            currentColor++;
            // Wraps using each entry's own material count, for example 4 materials give 0,1,2,3,0.
            if (currentColor >= colorChange[i].myMaterial.Length)
            {
                currentColor = 0;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
