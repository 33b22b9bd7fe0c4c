/*
 * Animated hand that, once enabled, slides down over a tenth of a second and then opens the
 * game-over panel, while damaging the player on contact and again after each cooldown period of
 * continued contact.
 */
using UnityEngine;
using System.Collections;

public class csEventController_3_13_RedHand : csAnimationObject 
{
	public float 					mDamageCoolTime 		= 2;

	public float 					mHPDamage;
	public float 					mWPDamage;
	public csCharacterController 	mCharacterController;

	private Transform 				mTransform;
	private float 					mTimeForCoolTime		= 0;

	private void Awake()
	{
		mSpriteRenderer = GetComponent<SpriteRenderer>();
		mCharacterController = GameObject.Find("PlayGameController").GetComponent<csCharacterController>();
		mTransform = GetComponent<Transform> ();
	}

	private void OnEnable()
	{
		StartCoroutine (RedHandLoop ());
	}

	IEnumerator RedHandLoop()
	{
		mSpriteRenderer.enabled = true;

		float time = 0;
		float startPosY = -3.287f;
		float destPosY = -3.595f;
		Vector3 position = mTransform.position;
		while(true)
		{
			time += Time.deltaTime;
			if(time >= 0.1f)
				break;
			// Linear move; at time 0.05 y is -3.287 + (-0.308 × 0.5) = -3.441.
			position.y = startPosY + (destPosY - startPosY) * (time / 0.1f);
			mTransform.position = position;
			yield return null;
		}
		// Snaps to the exact end, since the loop exits before applying the last step.
		position.y = destPosY;
		mTransform.position = position;
		mCharacterController.GetComponent<csPlayGameController>().ShowGameOverPanel(0);
	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			mCharacterController.SetDamage_HP_WP(mHPDamage, mWPDamage);
		}
	}

	private void OnTriggerStay(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			// The timer only grows while the player stays inside, so with a 2-second cooldown the
			// second hit lands about 2 seconds after entering.
			mTimeForCoolTime += Time.deltaTime;
			if(mTimeForCoolTime >= mDamageCoolTime)
			{
				mTimeForCoolTime = 0;
				mCharacterController.SetDamage_HP_WP(mHPDamage, mWPDamage);
			}
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			// Resetting here means re-entering gets the immediate enter hit, then a full cooldown.
			mTimeForCoolTime = 0;
		}
	}
}
