// Stand-in of the Unity engine (UnityEngine): sphere colliders, bodies that move by their velocity
// (no gravity, no collisions), overlap queries and trigger-enter messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public bool enabled = true;
    public bool isTrigger;
    public float radius = 0.5f;

    internal bool Touches(Vector3 centre, float otherRadius) => Vector3.Distance(transform.position, centre) <= radius + otherRadius;
}

public enum ForceMode { Force, Impulse }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool useGravity = true;
    public bool isKinematic;

    /// <summary>
    /// Unity divides the force by the body's mass in both modes; this stub has no mass, so it acts
    /// as a mass of 1.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
        velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
    public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
}

public struct LayerMask
{
    // Stand-in of the project's layer settings, filled by the host.
    public static readonly string[] layerNames = new string[32];
    public int value;

    public static int NameToLayer(string layerName) => System.Array.IndexOf(layerNames, layerName);
}

public static class Physics
{
    internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    static Collider[] Enabled() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();

    public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
        Enabled().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches(position, radius)).ToArray();

    internal static void Step(float deltaTime)
    {
        foreach (var body in Object.FindObjectsOfType<Rigidbody>())
        {
            if (!body.isKinematic) body.transform.position += body.velocity * deltaTime;
        }
        var colliders = Enabled();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = i + 1; j < colliders.Length; j++)
            {
                Collider a = colliders[i], b = colliders[j];
                if (!a.Touches(b.transform.position, b.radius)) continue;
                now.Add((a, b));
                // Unity needs a Rigidbody on one side for trigger messages; here any touching pair
                // with a trigger gets them.
                if (!touching.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            }
        }
        touching = now;
    }
}
