using UnityEngine;

/// <summary>
/// Billboard that turns toward the camera every frame.
/// </summary>
public class LoockToCamera : MonoBehaviour
{
    public Transform mainCamera;
    // Start is called before the first frame update
    void Start()
    {
        if (mainCamera == null)
        {
            // Falls back to the first camera found.
            mainCamera = FindObjectOfType<Camera>().transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(mainCamera.position);
    }
}
