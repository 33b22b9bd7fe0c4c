/*
 * Waits, once armed, for the first touch to be held still and then notifies a listener once.
 * SetDummyTouchListener stores the listener and tag, shows mObj and starts TouchLoop, which checks
 * touch 0 every frame. On a stationary touch it calls the listener if that object still exists,
 * hides mObj and ends.
 */
using UnityEngine;
using System.Collections;

public class csDummyTouchListener : MonoBehaviour {
	
	private csEventReceiver mListener;
	private string mTag = string.Empty;
	
	public GameObject mObj;
	
	// Use this for initialization
	void Awake () {
	
		mObj.SetActive(false);
	}
	
	public void SetDummyTouchListener(csEventReceiver _listener, string _tag)
	{
		
		mListener = _listener;
		mTag = _tag;
		
		mObj.SetActive(true);
		
		StartCoroutine(TouchLoop());
		
		Debug.Log("SetDummyTouchListener!");
	}
	
	System.Collections.IEnumerator TouchLoop()
	{
		
		
		while(true)
		{
			if(Input.touchCount > 0)
			{
				
				if(Input.GetTouch(0).phase == TouchPhase.Stationary)	
				{
				
					Debug.Log(string.Format("mListener : {0} , tag : {1}", mListener, mTag));
					if(mListener) mListener.Listener(mTag, null);
					mObj.SetActive(false);
					yield break;
				}
			}
			yield return null;
		}
	}
}
