/*
 * Draws a blue sphere of radius 0.5 in the editor at this point.
 */
using UnityEngine;

public class TensanPointScript : MonoBehaviour
{

	void OnDrawGizmos() {
		Gizmos.color = Color.blue;                 
		Gizmos.DrawSphere(transform.position, 0.5f);     
		
	}

}
