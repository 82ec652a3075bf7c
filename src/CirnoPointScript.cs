/*
 * Draws a blue 0.5-radius sphere in the editor to show this waypoint.
 */
using UnityEngine;

public class CirnoPointScript : MonoBehaviour
{

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 0.5f);
    }
}
