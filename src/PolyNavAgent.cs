/*
 * Empty agent component registered under the Navigation add-component menu.
 */
using UnityEngine;

[AddComponentMenu("Navigation/PolyNavAgent")]
public class PolyNavAgent : MonoBehaviour
{
}
