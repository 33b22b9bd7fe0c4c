/*
 * Counts down a number of seconds on a label and notifies a listener when the count reaches zero.
 * ShowTimer and ResumeTimer stop any running countdown before starting TimerLoop. TimerLoop plays
 * a background track and subtracts Time.deltaTime each frame; at zero it hides the timer and, if
 * there is a listener, stops the track and calls it. TimerClose stops without notifying and keeps
 * mTimeCount, so ResumeTimer continues from the remaining time, or notifies at once if the count
 * is already zero.
 */
using UnityEngine;
using System.Collections;

public class csFloatTimer : MonoBehaviour {
	
	public UILabel mCountLabel;
	public float mTimeCount = 0.0f;
	
	public csEventReceiver mListener; 
	public csPlayGameController mPlayController;
	public string mTag = string.Empty;
	
	// Use this for initialization
	void Awake () {

		gameObject.SetActive(false);
		mPlayController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
	}
	
	
	public void ShowTimer(float _seconds, csEventReceiver _listener, string _tag)
	{
		mTimeCount = _seconds;
		gameObject.SetActive(true);
		CurrentLabelRefresh();
		StopAllCoroutines();
		StartCoroutine(TimerLoop(_listener, _tag));
	}
	
	System.Collections.IEnumerator TimerLoop(csEventReceiver _listener, string _tag)
	{
		
		mListener = _listener;
		mTag = _tag;
		mPlayController.AudioPlayBGM("BGM_Pal_Sample_Artist_Deadly_Grasp");
		yield return null;
		while(true)
		{
			
			mTimeCount -= Time.deltaTime;
			if(mTimeCount <= 0)
			{
				mTimeCount = 0;
				break;
			}
			CurrentLabelRefresh();
			yield return null;
		}
		// There is no yield after this, so the remaining lines still run in this same step.
		gameObject.SetActive(false);
		if(_listener)
		{
			mPlayController.AudioStop("BGM_Pal_Sample_Artist_Deadly_Grasp");
			_listener.Listener(_tag, null);
		}
	}
	
	public float GetCurrentCount()
	{
		return mTimeCount;
	}
	
	public void TimerClose()
	{
		mPlayController.AudioStop("BGM_Pal_Sample_Artist_Deadly_Grasp");
		StopAllCoroutines();
		gameObject.SetActive(false);
		
	}
	
	public void ResumeTimer(csEventReceiver _listener, string _tag)
	{
		if(mTimeCount <= 0)
		{
			_listener.Listener(_tag, null);
			return;
		}
		StopAllCoroutines();
		gameObject.SetActive(true);
		CurrentLabelRefresh();
		
		StartCoroutine(TimerLoop(_listener, _tag));
	}
	
	public void CurrentLabelRefresh()
	{
		int t_CurrentMin = (int)mTimeCount / 60;
		int t_CurrentSec = (int)mTimeCount % 60;
		// Hundredths of a second. For 75.456, (int)75.456 is 75, 75/60 is 1, 75%60 is 15 and 7545
		// % 100 is 45, so the label reads 01:15:45.
		int t_CurrentMSsec = (int)(mTimeCount * 100) % 100;
		
		mCountLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t_CurrentMin, t_CurrentSec, t_CurrentMSsec);
	
	}
}
