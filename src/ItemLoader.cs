/*
 * Spawns one item from itemObject at pointForObject. The index comes from PlayerPrefs under
 * nameItemGroup, and SpawnObject can later swap it.
 */
using UnityEngine;

public class ItemLoader : MonoBehaviour
{
    /// <summary>
    /// When ball is set, the spawned item is left free in the scene instead of attached to
    /// pointForObject.
    /// </summary>
    public bool ball;

    public string nameItemGroup;
    public GameObject[] itemObject;
    public Transform pointForObject;

    public int currentImage;

    GameObject currentItem;

    private void Awake()
    {
        // A missing key reads as 0. Negative values are clamped to 0. Values at or past
        // itemObject.Length match no index, so nothing spawns.
        currentImage = PlayerPrefs.GetInt(nameItemGroup);
        if (currentImage < 0)
        {
            currentImage = 0;
        }
        for (int i = 0; i < itemObject.Length; i++)
        {
            Sorting(i);
        }

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Sorting(int _counter)
    {
        if (_counter == currentImage)
        {
            SpawnObject(_counter);
        }
    }

    public void SpawnObject (int _counter)
    {
        // The previous item is destroyed first, so at most one spawned item exists per loader.
        if (currentItem != null)
        {
            Destroy(currentItem);
        }
        var newObj = Instantiate(itemObject[_counter], pointForObject.position, pointForObject.rotation);
        if (!ball)
        {
            newObj.transform.SetParent(pointForObject);
        }
        else
        {
            newObj.transform.GetComponent<Rigidbody>().AddForce(0, 0, 0);
        }

        currentItem = newObj;
    }
}
