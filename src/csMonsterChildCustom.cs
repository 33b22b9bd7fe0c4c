/*
 * Makes a monster trail the player tile by tile. Update records the tiles the player reaches into
 * mContainer. TryToMonsterCurrent sends the monster to the oldest queued tile, one move at a time,
 * and keeps the newest entry in the queue. csMonsterNavAni reports each finished move back through
 * Listener with "MOVEDONE", and that report allows the next dequeue. If the player returns to the
 * tile queued before the latest one, mListener is notified once.
 */
using System.Collections.Generic;
using UnityEngine;

public class csMonsterChildCustom : csEventReceiver 
{
	public csMonsterDirection mDirection;
	public csMonsterNavAni mNavAni;
	
	public csCharacterController mCharacterController;

	private bool mIsMonsterPlaying = false;
	private bool mIsMoving = false;

	public csEventReceiver mListener;
	public csTileInfo mStartTileInfo;
	public List<csTileInfo> mContainer = new List<csTileInfo>();
	public string mTag = string.Empty;
	/// <summary>
	/// Input string from the previous non-"Default" frame, used to tell a held direction from a new
	/// one.
	/// </summary>
	private string mAgoInputString = string.Empty;

	void Start () 
	{
		mDirection = gameObject.GetComponent<csMonsterDirection>();
		mNavAni = gameObject.GetComponent<csMonsterNavAni>();
		mDirection.mIsPlaying = false;
		
		GameObject tmpObj = GameObject.Find ("PlayGameController");
		csPlayGameController tmpPlayController = tmpObj.GetComponent<csPlayGameController>();
		
		// The player is reached through the scene object named PlayGameController and its
		// mPlayerObject.
		mCharacterController = tmpPlayController.mPlayerObject.GetComponent<csCharacterController>();

		// Stays hidden until the first Update seeds the queue.
		mNavAni.mAnimator.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(false == mIsMonsterPlaying)
		{
			// These lines run on the first Update only. Both branches set mIsMonsterPlaying, seed
			// the queue and show the animator. The seed is the player's tile if the player has
			// already left the start tile, otherwise mStartTileInfo.
			csTileInfo tmpCurrentTile = mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>();
			csTileInfo tmpStartTile = mCharacterController.mPlayerStartTile.GetComponent<csTileInfo>();

			// 시작한 타일에 플레이어가 벗어났는지 체크 one time
			if (false == tmpCurrentTile.Equals (tmpStartTile))
			{
				mIsMonsterPlaying = true;
				mContainer.Add(tmpCurrentTile);
				mNavAni.mAnimator.gameObject.SetActive(true);
			}
			else
			{
				mIsMonsterPlaying = true;
				mContainer.Add (mStartTileInfo);
				mNavAni.mAnimator.gameObject.SetActive(true);
			}
		}
		else
		{
			csTileInfo tmpCurrentPlayerTile = null;
			// Nothing is recorded while input is "Default". A held direction records only a tile
			// that differs from the last entry. A changed direction records the current tile even
			// if it repeats that entry.
			if (mCharacterController.mInputString != "Default")
			{
				if (mAgoInputString == mCharacterController.mInputString)
				{
					if(mContainer[mContainer.Count - 1] != mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>())
					{
						tmpCurrentPlayerTile = mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>();
					}
				}
				// 입력 방향이 바뀌었을때
				else if (mAgoInputString != mCharacterController.mInputString)
				{
					tmpCurrentPlayerTile = mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>();
				}
				
				mAgoInputString = mCharacterController.mInputString;
			}

			if (null != tmpCurrentPlayerTile)
			{
				// Two entries are needed to compare against the one before the latest. For
				// example, with the queue [A, B] and the player back on A, mListener fires once
				// and is cleared, and A is not queued.
				if (mContainer.Count > 1)
				{
					csTileInfo tmpLastTile = mContainer[mContainer.Count - 2].GetComponent<csTileInfo>();
					Debug.Log ("lastVisitTile========" + tmpLastTile.name);
					Debug.Log ("currentPlayerTile========" + tmpCurrentPlayerTile.name);
					if (true == tmpCurrentPlayerTile.mTileIndexX.Equals (tmpLastTile.mTileIndexX) && true == tmpCurrentPlayerTile.mTileIndexY.Equals (tmpLastTile.mTileIndexY)) // 이동했던 거리가 0일때(출발지와 같은 타일에 밟았을때)
					{
						if(null != mListener)
						{
							mListener.Listener(mTag, null);
							mListener = null;
						}
					}
					else
					{
						mContainer.Add(tmpCurrentPlayerTile);
					}
				}
				else
				{
					mContainer.Add(tmpCurrentPlayerTile);
				}
			}
		}
		// Runs every frame, including the seeding frame, but starts a move only when one is not
		// already in progress.
		TryToMonsterCurrent();		
	}

	public void TryToMonsterCurrent()
	{
		if (true == mIsMoving)
		{
			return;
		}
		
		// Keeps at least one entry as the newest reference tile; for example, [A, B, C] sends the
		// monster to A and leaves [B, C].
		if(1 < mContainer.Count)
		{
			mDirection.mIsPlaying = true;
			
			csTileInfo tmpTile = mContainer[0];
			mContainer.RemoveAt(0);
			
			mNavAni.MoveAndShowDirection(new Vector2(tmpTile.mTileIndexX, tmpTile.mTileIndexY), string.Empty, this, "MOVEDONE");
			
			// Blocks further dequeues until "MOVEDONE" comes back through Listener.
			mIsMoving = true;
		}
	}

	public override void Listener (string _tag, System.Collections.Generic.Dictionary<string, string> _info)
	{
		base.Listener (_tag, _info);
		
		if(true == _tag.Equals("MOVEDONE"))
		{
			mIsMoving = false;
		}
	}
}
