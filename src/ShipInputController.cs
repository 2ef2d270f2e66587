/*
 * Draws editor gizmos for the horizontal and vertical values. A red line runs along x and a cyan
 * line along z, each scaled by 4, and a white line follows their sum.
 */
using UnityEngine;

public class ShipInputController : MonoBehaviour
{
    public float horizontal;
    public float vertical;

    void OnDrawGizmos()
    {
        Vector3 moveVector = new Vector3(horizontal, 0, vertical);
        // The inner circle's radius is capped at 4. Inputs 0.6 and 0.8 give magnitude 1, so both
        // circles reach radius 4.
        float strength = Mathf.Min(1.0f, moveVector.magnitude);
        // Zero input skips both circles but still draws the lines at zero length.
        if (strength >= Mathf.Epsilon)
        {
            Gizmos.color = Color.grey;
            Gizmos.DrawWireSphere(transform.position, 4);
            Gizmos.color = Color.white;
            Gizmos.DrawWireSphere(transform.position, strength * 4);
        }
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, transform.position + Vector3.right * horizontal * 4);
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(transform.position, transform.position + Vector3.forward * vertical * 4);
        Gizmos.color = Color.white;
        Gizmos.DrawLine(transform.position, transform.position + moveVector * 4);
    }
}
