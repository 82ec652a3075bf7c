using UnityEngine;
using System.Collections;

public class DollBulletScript : MonoBehaviour {

	public float Speed;
	public int Damage;
	public GameSystemScript.DOLLKIND DollKind;
}
