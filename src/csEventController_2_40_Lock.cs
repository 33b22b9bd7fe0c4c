/*
 * Shows a locked message with music when acted on, until this event's key becomes "Y". A coroutine
 * started in CustomStart polls the key every 0.1 seconds, then removes this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csEventController_2_40_Lock : csTileEventBase {

	public string mLockedMessage = string.Empty;

	public override void CustomStart() {
		base.CustomStart();
		StartCoroutine(EventClearCheck());
	}

	public override void Action() {
		base.Action();
		mPlayController.AudioPlayBGM("sound_2_44_instruments_cabinet_glass_music");
		mPlayController.ShowMessagePopup(LO.String(mLockedMessage));
	}

	private IEnumerator EventClearCheck() {
		while(mInfoController.GetStringData(mEventKey) != "Y") {
			yield return new WaitForSeconds(0.1f);
		}
		GameObject.Destroy(this);
	}
}
