/*
 * Marks this object's position in the editor with a blue sphere of radius 0.5.
 */
using UnityEngine;

public class SanaePointScript : MonoBehaviour
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 0.5f);
    }
}
