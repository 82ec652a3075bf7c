/*
 * Finds the GamePrefab object and its GamePrefabScript, makes Alice controllable with kick control
 * off, then caches the shared player in Start.
 */
using UnityEngine;

public class GameStartScript : MonoBehaviour {

	GameObject gamePrefab;
	GamePrefabScript gamePrefabScript;

	GameObject player;

	void Awake() {
		gamePrefab = GameObject.Find("GamePrefab");
		gamePrefabScript = gamePrefab.GetComponent<GamePrefabScript>();
		GameSystemScript.isAliceControllable = true;
		GameSystemScript.isAliceControllableKick = false;
	}
	void Start() {
		player = GameSystemScript.player;
	}
}
