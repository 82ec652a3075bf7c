/*
 * Draws a blue sphere of radius 0.5 at this object's position in the editor.
 */
using UnityEngine;

public class SatoriPointScript : MonoBehaviour {
	
	void OnDrawGizmos() {
		Gizmos.color = Color.blue ;
		Gizmos.DrawSphere(this.transform.position,0.5f );
	}
}
