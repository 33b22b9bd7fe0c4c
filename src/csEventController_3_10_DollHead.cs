/*
 * Hides a doll head until the activate key reads "Y", then drops it onto the tile, blocks movement
 * there, shakes the screen and shows the keypad. The component removes itself when the drop ends,
 * or at start if the event is already over.
 */
using UnityEngine;
using System.Collections;

public class csEventController_3_10_DollHead : csTileEventBase
{
	public string mActivateKey = "";

	public GameObject mDollHead;

	public float mLeadTime = 1;

	Vector3 mOriPos = Vector3.zero;

	public override void CustomStart ()
	{
		base.CustomStart ();

		// Taken before the early destroy, because the fall starts three units above this point and
		// lands back on it.
		mOriPos = transform.position;

		if( mIsEventOver )
		{
			Destroy( this );
			return;
		}

		StartCoroutine( ActivateKeyCheck() );
	}

	IEnumerator ActivateKeyCheck()
	{
		mTileInfo.mEnableMove = true;
		mTileInfo.mHaveEvent = false;

		mDollHead.SetActive( false );

		while( mInfoController.GetStringData( mActivateKey ) != "Y" )
		{
			yield return null;
		}

		mInfoController.SetStringData( mEventKey, "Y" );
		StartCoroutine( FallHead() );
	}

	IEnumerator FallHead()
	{
		mDollHead.SetActive( true );

		float time = 0;

		Vector3 position = mOriPos;
		position.y += 3;

		mDollHead.transform.position = position;

		yield return null;

		while( true )
		{
			time += Time.deltaTime;

			if( time >= mLeadTime )
				break;

			// The fall is linear: with mLeadTime 1 and time 0.25, y = start + 3 - 0.75 = start +
			// 2.25. The loop exits before reaching zero, so the snap after it sets the exact
			// resting height.
			position.y = (mOriPos.y+3) - (3 * (time / mLeadTime));
			mDollHead.transform.position = position;

			yield return null;
		}

		mPlayController.AudioPlay( "sound_3_28_doll_head_drop" );

		position.y = mOriPos.y;
		mDollHead.transform.position = position;

		mTileInfo.mEnableMove = false;
		mTileInfo.mHaveEvent = true;

		mPlayController.ShakeScreen();
		mPlayController.ShowKeyPad();

		Destroy( this );
	}
}
