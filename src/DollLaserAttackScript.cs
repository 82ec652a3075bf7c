using UnityEngine;
using System.Collections;

public class DollLaserAttackScript : MonoBehaviour {

	public GameSystemScript.DOLLKIND DollKind;
}
