using UnityEngine;
using System.Collections;

public class EnemyHyoukaiScript : EnemyBasicClass {
}
