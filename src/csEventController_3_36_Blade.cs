/*
 * A blade shuttles back and forth between the position it starts at and a patrol point, damaging
 * the player on contact. Awake saves the start point, takes the patrol point from mDestPosObj when
 * one is set, and caches the player controller. OnEnable starts BladePositionLoop, which starts a
 * new copy of itself on each arrival, and optionally starts BladeRotationLoop. OnTriggerEnter
 * turns the collider off after a hit, and the next arrival turns it back on, so the player is hit
 * at most once per leg. OnDisable stops every coroutine.
 */
using UnityEngine;
using System.Collections;

public class csEventController_3_36_Blade : MonoBehaviour {
	
	public GameObject mDestPosObj;  //specific destination
	private Transform mTargetTransform; // player Transform
	private csCharacterController mCharController;  // player controller
	private BoxCollider mCollider; // blade collider
	
	private Transform mTransform;
	private Vector2 mOriPosition = Vector2.zero;    // origin position
	public Vector2 mPatrolPosition = Vector2.zero; // destination position

	public float mSpeed = 10.0f; // speed
	public float mDamage = 50.0f; // player damage
	public string mSoundTag = string.Empty; // flying sound 
	public bool mIsRotate = true;

	// Use this for initialization
	void Awake () {	
		mTransform = transform;
		// Only the x and y of the position are kept here, and the two patrol ends are swapped on
		// every arrival.
		mOriPosition = mTransform.position;
		if (mDestPosObj)
		{
			mPatrolPosition = mDestPosObj.transform.position;
		}
		// This throws if no PlayGameController object with a csCharacterController exists when
		// Awake runs.
		mCharController = GameObject.Find("PlayGameController").GetComponent<csCharacterController>();
		mTargetTransform = mCharController.mCharacter.mTransform;
		mCollider = GetComponent<BoxCollider>();
	}

	void OnEnable()
	{
		StartCoroutine(BladePositionLoop());

		if (mIsRotate)
		{
			StartCoroutine(BladeRotationLoop());
					
		}
		mCharController.GetComponent<csPlayGameController> ().AudioPlay ("sound_3_89_axe_fly");
	}

	void OnDisable()
	{
		StopAllCoroutines();
		mCharController.GetComponent<csPlayGameController> ().AudioStop ("sound_3_89_axe_fly");
	}

	IEnumerator BladePositionLoop()
	{
		float time = 0.0f; // elapsed time on the current leg

		// The start of the leg is captured once, so the interpolation below runs from a fixed
		// point.
		Vector2 startPos = mTransform.position;
		// The leg time grows with distance and shrinks with speed, for example a distance of 6 at
		// speed 10 gives 6 / 0.3 / 10 = 2 seconds.
		float leadTime = Vector2.Distance(startPos, mPatrolPosition) / 0.3f / mSpeed;

		if (mSoundTag != string.Empty)
		{
			mCharController.GetComponent<csPlayGameController> ().AudioPlay (mSoundTag);
		}
		yield return null;
		
		while(true)
		{
			time += Time.deltaTime;
			if (time >= leadTime)
			{
				time = 0.0f;
				Vector3 tempPos = mPatrolPosition;
				// Each position written sets z equal to y.
				tempPos.z = tempPos.y;
				mTransform.position = tempPos;

				Vector2 temp = mOriPosition;
				mOriPosition = mPatrolPosition;
				mPatrolPosition = temp;

				leadTime = Vector2.Distance(mTransform.position, mPatrolPosition) / 0.3f / mSpeed;
				mCollider.enabled = true;

				// Each arrival hands over to a fresh leg and ends this one; StopAllCoroutines in
				// OnDisable ends the running leg.
				StartCoroutine(BladePositionLoop());
				yield break;
			}
			else
			{
				// The blade moves in a straight line, and time / leadTime is the fraction of the
				// leg done, so halfway through a 2 second leg it sits at the midpoint.
				Vector3 tempPos = startPos + (mPatrolPosition - startPos) * (time / leadTime);
				tempPos.z = tempPos.y;
				mTransform.position = tempPos;
			}
			yield return null;
		}
	}

	// ( 이미지 ) rotation
	IEnumerator BladeRotationLoop()
	{
		float time = 0.0f;

		// The spin direction is chosen once, from the patrol ends as they are when the loop
		// starts: positive angles when heading toward smaller x, negative otherwise.
		if (mOriPosition.x > mPatrolPosition.x)
		{
			while (true)
			{
				time += Time.deltaTime;
				// One full turn per second, applied to the first child only.
				mTransform.GetChild(0).rotation = Quaternion.Euler(0, 0, time * 360.0f);
				yield return null;
			}
		}
		else
		{
			while (true)
			{
				time -= Time.deltaTime;
				mTransform.GetChild(0).rotation = Quaternion.Euler(0, 0, time * 360.0f);
				yield return null;
			}
		}
	}


	// damage the player on touch and disable the collider
	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			mCharController.SetDamage_HP(mDamage);
			mCollider.enabled = false;
		}	   
	}
}
