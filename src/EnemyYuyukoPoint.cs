/*
 * Shows this point in the Scene view as a blue sphere of radius 0.5.
 */
using UnityEngine;

public class EnemyYuyukoPoint : MonoBehaviour {

    void OnDrawGizmos() {  // この関数の中で描かれるライン等がシーンビュー上を同期して表示され続ける。  
		Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 0.5f);
    }
}
