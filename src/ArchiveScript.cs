/*
 * When the Player enters its trigger it plays the pickup sound and effect, and records itemNo and
 * groupNo through ArchiveShinarioScript.ArchiveItemAdd. It gives the returned number to a new
 * popup placed at the player with the shared GUI skin, and then destroys itself.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// アーカイブ（メモ）　拾うと記録してプレイヤーの上に題名を表示
/// </summary>
public class ArchiveScript : MonoBehaviour {

	public int itemNo;
	public int groupNo;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			AudioSource.PlayClipAtPoint (GameSystemScript.seP_Mark, transform.position, SystemScript.volumeSE);
			Instantiate (GameSystemScript.itemGetEffect, transform.position, Quaternion.identity);

			//記録して題名をプレイヤーの上に出す
			GameObject mes = new GameObject ("PlayerPopupMes");
			mes.transform.position = other.transform.position;
			PlayerPopupMesScript popup = mes.AddComponent<PlayerPopupMesScript> ();
			popup.skin = GameSystemScript.guiSkin;
			popup.No = ArchiveShinarioScript.ArchiveItemAdd (itemNo, groupNo);

			Destroy (gameObject);
		}
	}
}
