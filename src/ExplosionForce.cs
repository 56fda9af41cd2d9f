/*
 * Once at Start, finds every collider within radius of this object and pushes any that carry a
 * Rigidbody2D outward with power. The push comes from the Rigidbody2D extension, whose force falls
 * to zero at radius.
 */
using UnityEngine;

public class ExplosionForce : MonoBehaviour
{

    public float radius = 2.0f;
    public float power = 5.0f;
    // Use this for initialization
    void Start()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius);


        foreach (Collider hit in colliders)
        {
            Rigidbody2D rb = hit.GetComponent<Rigidbody2D>();

            if (rb != null)
                rb.AddExplosionForce(power, transform.position, radius);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
