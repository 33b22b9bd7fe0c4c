/*
 * The first time this object is disabled while mEventKey is not yet "Y", it stores "Y" and shows a
 * centred message. That message's completion tag, EventMessageOver0, comes back through Listener
 * to show a follow-up popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventController_2_18_MemoDisable : csEventReceiver {

	private csGameInfoController mInfoController;
	private csPlayGameController mPlayController;

	public string mEventKey = string.Empty;
	

	void Awake() {
		// Both controllers are cached here; OnDisable and Listener rely on them being set.
		mPlayController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		mInfoController = mPlayController.GetComponent<csGameInfoController>();
	}
	
	void OnDisable() {
		if(mInfoController.GetStringData(mEventKey) != "Y") {
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.ShowCenterMessageSingle(LO.String("text_2_18_3"), this, "EventMessageOver0", string.Empty);
		}
	}

	public override void Listener (string _tag = "", Dictionary<string,string> _info = null) {
		base.Listener(_tag, _info);
		
		if(_tag == "EventMessageOver0") {
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), null, string.Empty, 0f);
		}
	}
}
