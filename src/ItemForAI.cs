/*
 * Dresses an AI fighter. aiColor falls back to 0 when it is past the ColorChange materials.
 * ColorChange.Sorting is then called once per material index with that color, and ItemLoader
 * spawns a random helmet.
 */
using UnityEngine;

public class ItemForAI : MonoBehaviour
{
    ItemLoader linkItemLoader;
    ColorChange linkColorChange;
    CharStat linkCharStat;

    public int aiColor;
    public int aiHelm;

    public int playerColor;
    public int playerHelm;

    private void Awake()
    {
        linkItemLoader = GetComponent<ItemLoader>();
        linkColorChange = GetComponent<ColorChange>();
        linkCharStat = GetComponent<CharStat>();
    }
    void Start()
    {
        playerColor = PlayerPrefs.GetInt("PlayerColor");
        if (aiColor >= linkColorChange.myMaterial.Length)
        {
            aiColor = 0;
        }
        for (int i = 0; i < linkColorChange.myMaterial.Length; i++)
        {
            linkColorChange.Sorting(i, aiColor);
        }

        // Random.Range with ints excludes the maximum, so any index in itemObject can be picked.
        // SpawnObject replaces the item ItemLoader spawned in its Awake.
        aiHelm = Random.Range(0, linkItemLoader.itemObject.Length);
        linkItemLoader.SpawnObject(aiHelm);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
