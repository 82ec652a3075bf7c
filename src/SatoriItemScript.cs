/*
 * Floating item that rises while shaking sideways. Once high enough, it dives at the player's
 * position if the player is in line of sight, then returns to rising from wherever it stopped.
 * SatoriItemScript2 on the child also calls Up when it hits layer 13. All movement stops while
 * control is off.
 */
using UnityEngine;

public class SatoriItemScript : MonoBehaviour
{
	float time;
	int  state;
	float center;
	float right;
	float left;
	float yCenter;
	STATE2 state2;
	GameObject satoriItem;
	Vector3 targetPoint;

	enum STATE2
	{
		UP,
		ATTACK
	}

	// Use this for initialization
	void Start ()
	{
		center = transform.position.x;
		// Shake bounds are 0.025 either side of the start x.
		right = center + 0.025f;
		left = center - 0.025f;
		yCenter = transform.position.y;
		satoriItem = transform.Find ("SatoriItem").gameObject;

		// The shared bow sound is loaded here if no other script has set it yet.
		if(GameSystemScript.seBow == null) {
			string seFile = "Se/65734__sounduser__bow02";
			GameSystemScript.seBow = Resources.Load (seFile, typeof(AudioClip)) as AudioClip;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(GameSystemScript.isControllable == false) {
			return;
		}
		
		
		time += Time.deltaTime;

		switch (state2) {
		case STATE2.UP:
			// Alternates x between right and left every 0.02 seconds. Resetting time to 0 stops
			// the second check from also passing in the same frame.
			if(state == 0 && time >= 0.02f) {
				transform.position = new Vector3(right, transform.position.y, transform.position.z);
				state = 1;
				time = 0;
			}
			if(state == 1 && time >= 0.02f) {
				transform.position = new Vector3(left, transform.position.y, transform.position.z);
				state = 0;
				time = 0;
			}

			bool flg = true;
			// Rises at 0.7 units per second until 2.5 above yCenter, which takes about 3.6
			// seconds. yCenter is set only in Start, so later rises use the same ceiling.
			if(transform.position.y - yCenter >= 2.5f) {
				LayerMask mask = 8960;
				Vector3 direction = GameSystemScript.player.transform.position - transform.position;
				RaycastHit hittedRay;
				// Casts up to 100 units toward the player with mask 8960. If something else is hit
				// first, the item just hovers and retries next frame.
				Physics.Raycast (transform.position, direction, out hittedRay, 100, mask);
				if (hittedRay.collider != null && hittedRay.collider.tag == "Player") {
					//球の方向を変えるために回転
					satoriItem.transform.localEulerAngles = new Vector3(90, 0, 0);
					transform.LookAt(GameSystemScript.player.transform.position);
					// The target is fixed at this moment, so the dive goes to where the player
					// was, not where they move.
					targetPoint = GameSystemScript.player.transform.position;
					AudioSource.PlayClipAtPoint (GameSystemScript.seBow, transform.position, SystemScript.volumeSE);
					state2 = STATE2.ATTACK;


				}
				flg = false;
			}
			if(flg == true) {
				transform.position += new Vector3(0, 0.7f, 0) * Time.deltaTime;
			}

			break;

		case STATE2.ATTACK:
			//通常の玉は回転しないため、向きを変える
			Vector3 dis = targetPoint - transform.position;
			Vector3 land = dis.normalized;

			transform.position += land * Time.deltaTime * 6;

			//移動した距離がプレイヤーが元いたところに来たとき
			if(dis.magnitude <= 1) {
				Up ();
			}
			break;
		}

	}

	/// <summary>
	/// Clears both rotations, re-centres the shake on the current x and returns to rising. It is
	/// also called from SatoriItemScript2.
	/// </summary>
	public void Up() {
		transform.localEulerAngles = new Vector3(0,0,0);
		satoriItem.transform.localEulerAngles = new Vector3(0,0,0);
		center = transform.position.x;
		right = center + 0.025f;
		left = center - 0.025f;
		state2 = STATE2.UP;
	}

}
