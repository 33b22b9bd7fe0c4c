/*
 * On each enable, drops the monster 1.7 units, plays an attack sound, raises it back at 5 units
 * per second and starts its child animation; touching the player shows game over, and disabling
 * restores the original position.
 */
using UnityEngine;
using System.Collections;

public class csEventController_2_26_RedHandMonster : MonoBehaviour
{
	private Vector3 mOriPos = Vector3.zero;

	void Awake()
	{
		mOriPos = this.transform.position;
	}

	void OnEnable()
	{
		StartCoroutine(MoveLoop());
	}

	void OnDisable()
	{
		this.transform.position = mOriPos;
	}

	void Start ()
	{

	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "PLAYER")
		{
			GameObject.Find("PlayGameController").GetComponent<csPlayGameController>().ShowGameOverPanel(0.0f);
		}
	}

	IEnumerator MoveLoop()
	{
		Transform tTransform = this.transform;

		Vector3 vMovePos = tTransform.position;
		vMovePos.y -= 1.7f;
		this.transform.position = vMovePos;
		Vector3 vStartPos = vMovePos;
		float fMoveValue = 0.0f;
		yield return null;

		GameObject.Find("PlayGameController").GetComponent<csPlayGameController>().AudioPlay("sound_3_42_attacked1");
		while(true)
		{
			fMoveValue += Time.deltaTime * 5.0f;
			vMovePos.y = vStartPos.y + fMoveValue;
			vMovePos.z = vMovePos.y;
			tTransform.position = vMovePos;

			// At 5 units per second the rise lasts about 0.34 seconds and can overshoot slightly,
			// so the lines after the loop snap y back to the exact start height.
			if (fMoveValue >= 1.7f)
				break;

			yield return null;
		}

		GetComponentInChildren<csAnimationObject>().Start_Animation(0.4f);
		vMovePos.y = vStartPos.y + 1.7f;
		tTransform.position = vMovePos;
	}
}
