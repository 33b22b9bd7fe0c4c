/*
 * Makes a monster follow the player's path tile by tile, starting only after the player first
 * leaves the start tile. Each frame Update compares the player's tile with the newest queued tile:
 * a new tile is appended, while a match notifies mListener once. TryToMonsterCurrent moves the
 * monster to the oldest tile and keeps the newest one. The "MOVEDONE" callback in Listener then
 * allows the next move.
 */
using System.Collections.Generic;
using UnityEngine;

public class csMonsterShadowCrabCustom : csEventReceiver 
{
	public csMonsterDirection mDirection;
	public csMonsterNavAni mNavAni;
	
	public csCharacterController mCharacterController;

	private bool mIsMonsterPlaying = false;
	private bool mIsMoving = false;

	public csEventReceiver mListener;
	public List<csTileInfo> mContainer = new List<csTileInfo>();
	public string mTag = string.Empty;

	void Start () 
	{
		mDirection = gameObject.GetComponent<csMonsterDirection>();
		mNavAni = gameObject.GetComponent<csMonsterNavAni>();
		mDirection.mIsPlaying = false;
		
		GameObject tmpObj = GameObject.Find ("PlayGameController");
		csPlayGameController tmpPlayController = tmpObj.GetComponent<csPlayGameController>();
		
		mCharacterController = tmpPlayController.mPlayerObject.GetComponent<csCharacterController>();

		mNavAni.mAnimator.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Until the player leaves the start tile, nothing is queued and the animator stays hidden.
		if(false == mIsMonsterPlaying)
		{
			csTileInfo tmpCurrentTile = mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>();
			csTileInfo tmpStartTile = mCharacterController.mPlayerStartTile.GetComponent<csTileInfo>();

			// 시작한 타일에 플레이어가 벗어났는지 체크 one time
			if (false == tmpCurrentTile.Equals (tmpStartTile))
			{
				mIsMonsterPlaying = true;
				mContainer.Add(tmpCurrentTile);
				mNavAni.mAnimator.gameObject.SetActive(true);
			}
		}
		else
		{
			csTileInfo tmpCurrentPlayerTile = mCharacterController.mCurrentPlayerTile.GetComponent<csTileInfo>();

			if(0 < mContainer.Count)
			{
				// A match by index includes the player standing on the newest queued tile. It
				// fires mListener once and clears it, so later matches stay silent.
				csTileInfo tmpLastTile = mContainer[mContainer.Count - 1].GetComponent<csTileInfo>();

				if (true == tmpCurrentPlayerTile.mTileIndexX.Equals(tmpLastTile.mTileIndexX) && true == tmpCurrentPlayerTile.mTileIndexY.Equals(tmpLastTile.mTileIndexY))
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
		TryToMonsterCurrent();		
	}

	public void TryToMonsterCurrent()
	{
		if (true == mIsMoving)
		{
			return;
		}
		
		// With [A, B], the monster goes to A and B remains as the reference for the next
		// comparison.
		if(1 < mContainer.Count)
		{
			mDirection.mIsPlaying = true;
			
			csTileInfo tmpTile = mContainer[0];
			mContainer.RemoveAt(0);
			
			mNavAni.MoveAndShowDirection(new Vector2(tmpTile.mTileIndexX, tmpTile.mTileIndexY), string.Empty, this, "MOVEDONE");
			
			// Blocks further dequeues until csMonsterNavAni reports "MOVEDONE".
			mIsMoving = true;
		}
	}

	public override void Listener (string _tag, System.Collections.Generic.Dictionary<string, string> _info)
	{
		base.Listener (_tag, _info);
		
		if(true == _tag.Equals("MOVEDONE"))
		{
			// Clearing the flag lets the next Update's TryToMonsterCurrent dequeue another tile.
			mIsMoving = false;
		}
	}
}
