using UnityEngine;

/// <summary>
/// Poly | NavObstacle
/// </summary>
[AddComponentMenu("Navigation/PolyNavObstacle")]
[RequireComponent(typeof(PolygonCollider2D)), ExecuteInEditMode]
public class PolyNavObstacle : MonoBehaviour
{
}
