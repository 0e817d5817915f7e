// Stand-in of the Unity engine (UnityEngine): the Animator with the host-set part of the animator
// controller asset (animation events, root motion), and the NavMeshAgent walking in straight lines.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    // Stand-in of the controller asset: the message a clip's event sends when its bool turns true.
    public readonly Dictionary<string, string> events = new Dictionary<string, string>();
    public bool applyRootMotion;
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
    readonly Dictionary<string, float> floats = new Dictionary<string, float>();

    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

    public void SetBool(string name, bool value)
    {
        bool was = GetBool(name);
        bools[name] = value;
        if (value && !was && enabled && events.TryGetValue(name, out string message)) gameObject.SendMessage(message);
    }

    public void SetFloat(string name, float value, float dampTime, float deltaTime) =>
        floats[name] = GetFloat(name) + (value - GetFloat(name)) * Mathf.Min(1, deltaTime / dampTime);

    // After the scripts' Update, as Unity's animation does. Root motion of the stand-in clips:
    // Forward walks 2 m/s along the facing, Turn turns 3 rad/s per rad.
    void LateUpdate()
    {
        if (!applyRootMotion) return;
        transform.rotation = transform.rotation * Quaternion.AngleAxis(GetFloat("Turn") * 3 * Time.deltaTime * Mathf.Rad2Deg, Vector3.up);
        transform.position += transform.forward * (GetFloat("Forward") * 2 * Time.deltaTime);
    }
}

public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f;
    public float stoppingDistance;
    public bool updatePosition = true;
    public bool updateRotation = true;
    Vector3 destination;
    bool stopped;

    public float remainingDistance => Vector3.Distance(transform.position, destination);
    public Vector3 desiredVelocity => remainingDistance > stoppingDistance ? (destination - transform.position).normalized * speed : Vector3.zero;

    public void SetDestination(Vector3 target) => destination = target;
    public void Stop() => stopped = true;
    public void Resume() => stopped = false;

    // After the scripts' Update, as Unity's navigation does.
    void LateUpdate()
    {
        if (!stopped && updatePosition) transform.position += desiredVelocity * Time.deltaTime;
    }
}
