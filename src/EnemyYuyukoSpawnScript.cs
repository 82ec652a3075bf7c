/*
 * Enemy spawner driven by the SpawntState property. In state 1, every 4 seconds it steps to the
 * next of 14 spawn points. If fewer than 10 tracked enemies remain alive, it places the effect
 * there and one randomly chosen prefab from enemy[0..4]. Setting state 2 destroys every tracked
 * enemy, empties the list and drops back to the idle state 0.
 */
using UnityEngine;
using System.Collections;

public class EnemyYuyukoSpawnScript : MonoBehaviour {
	public GameObject[] spawn;
	/// <summary>
	/// Starts at -1 so the first spawn uses index 0. The wrap at 14 keeps it in 0–13.
	/// </summary>
	private int positionIndex = -1;
	private float timeCount;
	public GameObject[] enemy;
	private int spawntState;
	public GameObject effect;

	private System.Collections.ArrayList enemyObject = new System.Collections.ArrayList();
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//スポーン中
		if (spawntState == 1) {
			timeCount += Time.deltaTime;
			if (timeCount >= 4f) {
				positionIndex++;
				if(positionIndex >= 14) {
					positionIndex = 0;
				}
					
				//エネミーリストから、ヌルPOINTを削除
				for (int i = enemyObject.Count - 1; i > -1; i--) {
					if ((GameObject)enemyObject[i] == null) {
						enemyObject.RemoveAt(i);
					}
				}
					
				//エネミー出現
				if (enemyObject.Count < 10) {
					//ランダムで抽選
					int spawnNum = Random.Range(0, 5);
					Instantiate (effect, spawn[positionIndex].transform.position, Quaternion.identity);
					GameObject enem = Instantiate (enemy[spawnNum], spawn[positionIndex].transform.position, Quaternion.identity) as GameObject;
					//リストに追加
					enemyObject.Add (enem);
				}
				
				timeCount = 0.0f;
			}
		} 
		
		//スポーナー削除時
		if (spawntState == 2) {
			//削除
			for (int i = enemyObject.Count - 1; i > -1; i--) {
				GameObject g = (GameObject)enemyObject[i];
				if (g != null) {
					Destroy(g);
				}
			}
			//未削除のオブジェクトが残っている場合にここでオブジェクトの全削除
			enemyObject.Clear();

			spawntState = 0;
		}
	}
	
	public int SpawntState {
		get {
			return spawntState;
		}
		set {
			spawntState = value;
		}
	}
	
}
