/*
 * Base for popups. It records the popup controller, listener and tag, and plays the menu sound on
 * open and on close when mIsSoundOn is set. CloseObject hands the GameObject back to
 * mPopupController, so SetPopupInfo must have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopup : csEventReceiver {
	
	public csPopupController mPopupController;
	public csEventReceiver mListener = null;
	public string mTag = string.Empty;
	
	public bool mIsSoundOn = true;
	
	void Awake() 
	{
		if(mIsSoundOn) 
		{
			AudioController.Play("sound_0_04_menu");
		}
	}
	
	public virtual void SetPopupInfo(csPopupController _popupController, csEventReceiver _listener = null, string _tag = "")
	{
		mPopupController = _popupController;
		mListener = _listener;
		mTag = _tag;
		
		
		// When this stored setting is "Y", the popup moves up by half the banner height reported
		// by mPopupController.
		if(csPlayerSecure.GetInstance().GetString("IsHideAdmob") == "Y")
		{
			Vector3 t_LocalPosition = gameObject.transform.localPosition;
			
			t_LocalPosition.y += mPopupController.GetBannerHeight() * 0.5f;
			
			gameObject.transform.localPosition = t_LocalPosition;
		}
	}
	
	public void TestButtonActionDone()
	{
		Dictionary<string, string> t_Result = new Dictionary<string, string>();
		t_Result["RESULT"] = "Y";
		mListener.Listener(mTag, t_Result);
	}
		
	public virtual void CloseObject()
	{
		if(mIsSoundOn) 
		{
			AudioController.Play("sound_0_04_menu");
		}
		mPopupController.CloseObject(this.gameObject);
	}
}
