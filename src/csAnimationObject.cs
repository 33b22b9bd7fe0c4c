/*
 * Plays a sprite frame animation on this object's SpriteRenderer, forward or reversed and
 * optionally looping. Each frame is loaded from Resources by object name and index.
 * Start_Animation stops any coroutine running on this component before it starts the chosen one. A
 * one-shot run calls the listener with the caller's tag when it finishes. Frames advance by
 * elapsed time, not by frame count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csAnimationObject : MonoBehaviour {

	public SpriteRenderer mSpriteRenderer;
	public int mSpriteCount = 0;
	public string mObjectName = string.Empty;
		
	void Awake()
	{
		// Overwrites any Inspector value with the SpriteRenderer on this same object; both
		// coroutines draw into it.
		mSpriteRenderer = GetComponent<SpriteRenderer>();
	}

	public void Start_Animation(float _leadTime = 1f, bool _isReverse = false, bool _isLoop = false, csEventReceiver _listener = null, string _tag = "")
	{
		StopAllCoroutines();

		if(_isReverse)
		{
			StartCoroutine(SetReverseAnimationSet(_leadTime, _isLoop, _listener, _tag));
		}
		else
		{
			StartCoroutine(SetAnimationSet(_leadTime, _isLoop, _listener, _tag));
		}
	}
	
	public IEnumerator SetAnimationSet(float _leadTime, bool _isLoop, csEventReceiver _listener, string _tag)
	{
		int tmpSpriteIdx = 0;
		float tmpFrameTick = 0f;
		// This spaces the first and last frames across _leadTime, e.g. 1s over 5 sprites gives
		// 0.25s per step; a single sprite takes one step of _leadTime.
		float tmpTransIdxTime = _leadTime / Mathf.Max(mSpriteCount - 1, 1);

		while (true)
		{
			tmpFrameTick += Time.deltaTime;
			
			if (tmpFrameTick >= tmpTransIdxTime)
			{
				// Resetting to zero drops leftover time, so at most one frame step happens per
				// Update, even after a long hitch.
				tmpFrameTick = 0.0f;
				tmpSpriteIdx++;
			}
			
			// Past the last index, a one-shot run notifies the listener and exits; a looping run
			// wraps back to frame 0.
			if (mSpriteCount <= tmpSpriteIdx)
			{
				if(false == _isLoop)
				{
					if(_listener)
					{
						_listener.Listener(_tag, null);
					}
					
					break;
				}
				else
				{
					tmpSpriteIdx = 0;
				}
			}
			
			// With mObjectName "door" and index 3 this loads images/object_animation/door/door_03;
			// if the load yields null, the previous sprite stays visible.
			Sprite sp = Resources.Load( string.Format("images/object_animation/{0}/{0}_{1:D2}", mObjectName, tmpSpriteIdx), typeof(Sprite)) as Sprite;
			if(null != sp)
			{
				mSpriteRenderer.sprite = sp;
			}

			yield return null;
		}	
	}

	public IEnumerator SetReverseAnimationSet(float _leadTime, bool _isLoop, csEventReceiver _listener, string _tag)
	{
		int tmpSpriteIdx = mSpriteCount - 1;
		float tmpFrameTick = 0f;
		// Unlike the forward pass, this divides by the full count: 1s over 5 sprites gives 0.2s
		// per step.
		float tmpTransIdxTime = _leadTime / mSpriteCount;

		while (true)
		{
			tmpFrameTick += Time.deltaTime;
			
			if (tmpFrameTick >= tmpTransIdxTime)
			{
				tmpFrameTick = 0.0f;
				tmpSpriteIdx--;
			}
			
			// Below index 0, a one-shot run notifies the listener and exits, while a looping run
			// restarts at the last sprite.
			if (0 > tmpSpriteIdx)
			{
				if(false == _isLoop)
				{
					if(_listener)
					{
						_listener.Listener(_tag, null);
					}
					
					break;
				}
				else
				{
					tmpSpriteIdx = mSpriteCount - 1;
				}
			}
			
			Sprite sp = Resources.Load( string.Format("images/object_animation/{0}/{0}_{1:D2}", mObjectName, tmpSpriteIdx), typeof(Sprite)) as Sprite;
			if(null != sp)
			{
				mSpriteRenderer.sprite = sp;
			}

			yield return null;
		}	
	}
}
