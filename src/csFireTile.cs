using UnityEngine;

/// <summary>
/// Marks a tile on fire.
/// </summary>
public class csFireTile : MonoBehaviour {
}
