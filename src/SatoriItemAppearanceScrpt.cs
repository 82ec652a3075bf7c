using UnityEngine;
using System.Collections;

/// <summary>
/// さとりアイテム出現
/// </summary>
public class SatoriItemAppearanceScrpt : MonoBehaviour {
}
