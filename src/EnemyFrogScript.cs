using UnityEngine;
using System.Collections;

public class EnemyFrogScript : EnemyBasicClass {

	protected bool destroyFlg;

	public bool DestroyFlg {
		get { return destroyFlg; }
	}
}
