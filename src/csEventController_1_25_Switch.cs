/// <summary>
/// The switch that a steel-barred window's remote turns on. It sets its switch objects by its
/// saved key at start, and triggers them when turned on.
/// </summary>
public class csEventController_1_25_Switch : csTileEventBase {

	public csSwitchObject[] mSwitchObjects;

	public override void CustomStart()
	{
		base.CustomStart();

		foreach(csSwitchObject t_Switch in mSwitchObjects)
		{
			if(mIsEventOver) t_Switch.Init_SwitchOn();
			else t_Switch.Init_SwitchOff();
		}
	}

	public void SwitchOn()
	{
		mInfoController.SetStringData(mEventKey, "Y");
		mIsEventOver = true;

		foreach(csSwitchObject t_Switch in mSwitchObjects)
		{
			t_Switch.SwitchTrigger();
		}
	}
}
