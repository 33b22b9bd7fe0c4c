using UnityEngine;


/// <summary>
/// Poly | Nav2D
/// </summary>
[AddComponentMenu("Navigation/Poly|Nav2D"), RequireComponent(typeof(PolygonCollider2D))]
public class PolyNav2D : MonoBehaviour
{
}
