using UnityEngine;
using System.Collections;

public class ArchiveScript : MonoBehaviour {

	public int itemNo;
	public int groupNo;
}
