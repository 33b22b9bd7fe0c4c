/*
 * Moves a knife object in a straight line each frame and removes it when it crosses a y limit or
 * touches the player, whom it damages through the shared character controller. Awake caches that
 * controller and deactivates the object, so the flight starts only from OnEnable, which picks the
 * coroutine matching mDirection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csEventController_2_39_Knife : MonoBehaviour {

	public csCharacter mTarget = null;				// hero // 추적 대상
	public csCharacterController mCharacterController = null;
	public float mHPDamage = 50;
	public float mWPDamage = 60;
	public float mSpeed = 8.0f;						// 이동 속도
	public Vector2 mDirection = Vector2.down;		//움직일 기본 방향
	private Transform mTransform = null;			// 자신의 위치

	void Awake() {
		// 초기에 위치
		mCharacterController = GameObject.Find("PlayGameController").GetComponent<csCharacterController>();
		mTarget = mCharacterController.mCharacter;
		mTransform = GetComponent<Transform>();
		this.gameObject.SetActive(false);
	}

	void OnEnable() {
		// Only an exact down or up direction starts a coroutine; any other mDirection leaves the
		// knife standing still.
		if(mDirection == Vector2.down) {
			StartCoroutine(Shootknife_Down());
		}
		else if(mDirection == Vector2.up){
			StartCoroutine(Shootknife_Up());
		}
	}
	

	private IEnumerator Shootknife_Down() {
		yield return null;
		float lifeTimer = 0.0f;
		while(true) {
			lifeTimer += Time.deltaTime;
			// The step is mSpeed units per second: with mSpeed 8 and a 0.02 s frame, the knife
			// moves 0.16 units.
			Vector3 vMovePos = (Vector2)mTransform.position + mDirection * Time.deltaTime * mSpeed;
			// z copies y, so depth follows the vertical position.
			vMovePos.z = vMovePos.y;
			mTransform.position = vMovePos;
			// Downward knives end at y -3.04; upward ones end at y 0.
			if(vMovePos.y <= -3.04f) {
				/** 사라질 때 */
				GameObject.Destroy(this.gameObject);
			}
			yield return null;
		}
	}

	private IEnumerator Shootknife_Up() {
		yield return null;
		float lifeTimer = 0.0f;
		while(true) {
			lifeTimer += Time.deltaTime;
			Vector3 vMovePos = (Vector2)mTransform.position + mDirection * Time.deltaTime * mSpeed;
			vMovePos.z = vMovePos.y;
			mTransform.position = vMovePos;
			if(vMovePos.y >= 0) {
				/** 사라질 때 */
				GameObject.Destroy(this.gameObject);
			}
			yield return null;
		}
	}

	void OnTriggerEnter(Collider obj) {
		// HP and WP damage both apply, then the knife is destroyed so one knife hits only once.
		if(obj.tag == "PLAYER") {
			mCharacterController.SetDamage_HP(mHPDamage);
			mCharacterController.SetDamage_WP(mWPDamage);
			GameObject.Destroy(this.gameObject);
		}
	}
}
