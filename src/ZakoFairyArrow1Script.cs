/*
 * Waits one second, then replaces itself with arrow2 at the same position and rotation.
 */
using UnityEngine;
using System.Collections;

public class ZakoFairyArrow1Script : MonoBehaviour
{
	public GameObject arrow2;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (Time1 (1.0f));
		 
	}

	IEnumerator Time1(float time)
	{
		yield return new WaitForSeconds(time);
		
		Instantiate(arrow2, transform.position, transform.rotation);
	
		// Destroyed only after the spawn, so the position and rotation read above are still valid.
		Destroy(gameObject);
	}
}
