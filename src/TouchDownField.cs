using UnityEngine;

/// <summary>
/// A ball entering this area ends the round: a win in the enemies' area, a loss in the player's team's.
/// </summary>
public class TouchDownField : MonoBehaviour
{
    public bool notPlayerTeamArea;
    GameController linkGameController;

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
        if (collider.gameObject.layer == LayerMask.NameToLayer("Ball"))
        {
            linkGameController.EndRound(!notPlayerTeamArea);
        }
        else
        {

        }
    }
}
