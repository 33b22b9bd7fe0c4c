/*
 * Plays a sound the first time this object is disabled, storing "Y" under the event key in the
 * shared game info so that later disables stay silent.
 */
using UnityEngine;

public class csEventController_3_20_SoundTrigger : MonoBehaviour 
{
	private csGameInfoController mInfoController;
	public string mEventKey = string.Empty;
	public string mSoundTag = string.Empty;
	
	private void Awake()
	{
		// An object named PlayGameController must exist when Awake runs.
		mInfoController = GameObject.Find("PlayGameController").GetComponent<csGameInfoController>();
	}

	private void OnDisable()
	{
		if(mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey,"Y");
			mInfoController.GetComponent<csPlayGameController>().AudioPlay(mSoundTag);
		}
	}

}
