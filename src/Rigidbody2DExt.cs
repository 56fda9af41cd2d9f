using UnityEngine;

/// <summary>
/// A 2D version of the 3D Rigidbody.AddExplosionForce.
/// </summary>
public static class Rigidbody2DExt
{

    public static void AddExplosionForce(this Rigidbody2D rb, float explosionForce, Vector2 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode2D mode = ForceMode2D.Force)
    {


        var dir = (rb.position - explosionPosition);
        // The falloff drops to zero at explosionRadius. For example, with a radius of 2, at
        // distance 0.5 the force is 0.75 × explosionForce. Lerp clamps its value, so farther
        // bodies get no force.
        float wearoff = 1 - dir.magnitude / explosionRadius;
        if (upwardsModifier == 0)
            dir /= dir.magnitude;
        else
        {
            dir.y += upwardsModifier;
            dir.Normalize();
        }


        rb.AddForce(Mathf.Lerp(0, explosionForce, wearoff) * dir, mode);
    }
}
