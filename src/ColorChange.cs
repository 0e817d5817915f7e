using UnityEngine;

/// <summary>
/// Puts one of the fighter's materials on its renderer.
/// </summary>
public class ColorChange : MonoBehaviour
{
    public Material[] myMaterial;

    private Renderer linkRenderer;

    private void Awake()
    {
        linkRenderer = GetComponentInChildren<Renderer>();
    }

    public void ChangeMaterial(int _counter)
    {
        linkRenderer.material = myMaterial[_counter];
    }

    /// <summary>
    /// Changes to the material only when its index is the colour, as ItemLoader.Sorting does.
    /// </summary>
    public void Sorting(int _counter, int _color)
    {
        if (_counter == _color)
        {
            ChangeMaterial(_counter);
        }
    }
}
