/*
 * Draws a small blue sphere in the editor to mark this object's position.
 */
using UnityEngine;

public class RotatePointScript : MonoBehaviour
{
    void  OnDrawGizmos ()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 0.1f);
    }
}
