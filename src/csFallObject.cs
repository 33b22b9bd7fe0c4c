using UnityEngine;
using System.Collections;

/// <summary>
/// On enable, drops from 3 units above its place to it over mLeadTime, then calls FallOver.
/// </summary>
public class csFallObject : MonoBehaviour {

	public float mLeadTime = 1f;

	private Vector3 mOriPos;

	void Awake()
	{
		mOriPos = transform.position;
	}

	void OnEnable()
	{
		StartCoroutine(FallLoop());
	}

	IEnumerator FallLoop()
	{
		Vector3 t_Position = mOriPos;
		for(float t_Time = 0f; t_Time < mLeadTime; t_Time += Time.deltaTime)
		{
			t_Position.y = mOriPos.y + 3f * (1f - t_Time / mLeadTime);
			transform.position = t_Position;
			yield return null;
		}
		transform.position = mOriPos;
		FallOver();
	}

	public virtual void FallOver()
	{
	}
}
