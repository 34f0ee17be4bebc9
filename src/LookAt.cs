using UnityEngine;

/// <summary>
/// Help the gameobject to look at the target (used for focus on music turnable while
/// manipulation the 3D scene).
/// </summary>
public class LookAt : MonoBehaviour
{
    /// <summary>
    /// The target.
    /// </summary>
    public Transform target;

    /// <summary>
    /// Update this instance - The gameObject looks at its target.
    /// </summary>
    void Update()
    {
        // Runs every frame, so the object keeps facing the target as either one moves.
        transform.LookAt(target);
    }
}
