/// <summary>
/// The sign of room 1_3 that the keyboard tiles play notes to. Once the last notes spell mAnswer,
/// it opens, once.
/// </summary>
public class csEventController_1_3_Sign : csTileEventBase {

	public string mAnswer = string.Empty;

	private string mInput = string.Empty;

	public void InputKeyboard(string _scale)
	{
		if(mIsEventOver) return;

		mInput += _scale;
		if(mInput.Length > mAnswer.Length) mInput = mInput.Substring(mInput.Length - mAnswer.Length);
		if(mInput != mAnswer) return;

		mIsEventOver = true;
		mInfoController.SetStringData(mEventKey, "Y");
		mPlayController.AudioPlay("sound_0_07_lock_door_open");
		mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"));
	}
}
