/*
 * Component with empty Start and Update and no behaviour.
 */
using UnityEngine;

public class RoomPositionScript : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
