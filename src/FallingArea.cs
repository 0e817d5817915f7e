/*
 * A trigger volume that kills any fighter entering it by calling CharStat.Dead. Dead ignores
 * fighters already marked dead.
 */
using UnityEngine;

public class FallingArea : MonoBehaviour
{
    private GameController linkGameController;

    public LayerMask charMask;

    private void Awake()
    {
        linkGameController = FindObjectOfType<GameController>();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider collider)
    {
        // Each listed layer needs a CharStat on the collider's object. Colliders on other layers
        // are ignored.
        if (collider.gameObject.layer == 8)//Player
        {
            collider.GetComponent<CharStat>().Dead();
        }
        if (collider.gameObject.layer == 9)//Boy
        {
            collider.GetComponent<CharStat>().Dead();
        }
        if (collider.gameObject.layer == 11)//Enemy
        {
            collider.GetComponent<CharStat>().Dead();
        }
        if (collider.gameObject.layer == 12)//Enemy
        {
            collider.GetComponent<CharStat>().Dead();
        }
    }
}
