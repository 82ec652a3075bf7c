using UnityEngine;
using System.Collections;

public class EnemyMushroomScript : EnemyBasicClass {
}
