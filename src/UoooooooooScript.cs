using UnityEngine;

public class UoooooooooScript : MonoBehaviour
{
	GameObject mainCamera;

	// Use this for initialization
	void Start ()
	{
		mainCamera = GameObject.FindWithTag ("MainCamera");
	}

	// Update is called once per frame
	void Update ()
	{
		transform.LookAt (mainCamera.transform.position);
	}

}
