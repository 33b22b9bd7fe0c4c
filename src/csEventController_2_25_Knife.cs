/*
 * A projectile that rises at mSpeed units per second with z kept equal to y, damaging the player's
 * HP and WP on contact and destroying itself then or once y reaches 0.
 */
using UnityEngine;
using System.Collections;

public class csEventController_2_25_Knife : MonoBehaviour
{
	public csCharacter mTarget = null;
	public csCharacterController mCharacterController = null;
	private Transform mTransform = null;
	public float mHPDamage = 50.0f;
	public float mWPDamage = 60.0f;
	public float mSpeed = 8.0f;

	void Awake()
	{
		mCharacterController = GameObject.Find("PlayGameController").GetComponent<csCharacterController>();
		mTarget = mCharacterController.mCharacter;
		mTransform = GetComponent<Transform>();
	}

	void OnEnable()
	{
		StartCoroutine(Shootknife_Up());
	}

	IEnumerator Shootknife_Up()
	{
		yield return null;

		float lifeTimer = 0.0f;
		while (true)
		{
			lifeTimer += Time.deltaTime;
			Vector3 vMovePos = mTransform.position;
			// Casting to Vector2 drops z, so the sum comes back with z 0 until the next line
			// resets it; at speed 8 and 60 fps each step is about 0.133 units.
			vMovePos = (Vector2)vMovePos + Vector2.up * Time.deltaTime * mSpeed;
			vMovePos.z = vMovePos.y;
			mTransform.position = vMovePos;

			if (vMovePos.y >= 0.0f)
			{
				Destroy(this.gameObject);
			}

			yield return null;
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			mCharacterController.SetDamage_HP_WP(mHPDamage, mWPDamage);
			Destroy(this.gameObject);
		}
	}
}
