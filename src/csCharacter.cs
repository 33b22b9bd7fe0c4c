using UnityEngine;

/// <summary>
/// The player's body on the tile grid. Its object also carries a BoxCollider tagged "PLAYER".
/// </summary>
public class csCharacter : MonoBehaviour {

	public Transform mTransform;

	void Awake()
	{
		mTransform = transform;
	}
}
