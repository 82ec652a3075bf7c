using UnityEngine;
using System.Collections;

public class YuyukoScript : BossBasicScript {

	public GameObject Hanrei;

	public void Fight() {
	}

	public void Down() {
	}
}
