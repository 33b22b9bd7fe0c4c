/*
 * Randomly switches a csMonsterNav between its starting speed and path offset, captured in Start,
 * and double those values, re-rolling after 1 or 2 seconds.
 */
using UnityEngine;

public class csMonsterBearCustom : MonoBehaviour {

	public csMonsterNav mMonsterNav;
	public float mRealSpeed = 1f;
	public int mRealOffset = 1;
	void Start () {
		mMonsterNav = gameObject.GetComponent<csMonsterNav>();
		mRealSpeed = mMonsterNav.mSpeed;
		mRealOffset = mMonsterNav.mFindPathOffset;

		Invoke("SpeedChangerRepeater", 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SpeedChangerRepeater()
	{
		// Range(0, 10) yields 0 to 9, so doubling has a 5 in 10 chance; a doubled spell lasts 1s
		// and a normal one 2s.
		int number = Random.Range(0, 10);
		if (number < 5)
		{
			Invoke("SpeedChangerRepeater", 1f);
			mMonsterNav.mSpeed = mRealSpeed * 2f;
			mMonsterNav.mFindPathOffset = mRealOffset * 2;
		}
		else
		{
			Invoke("SpeedChangerRepeater", 2f);
			
			mMonsterNav.mSpeed = mRealSpeed;
			mMonsterNav.mFindPathOffset = mRealOffset;
		}
	}
}
