/// <summary>
/// The blue man of room 2_12, gone once three mirrors are broken.
/// </summary>
public class csEventController_2_12_BlueMan : csTileEventBase {

	public override void CustomStart()
	{
		if(mIsEventOver) gameObject.SetActive(false);
	}

	public void BlueManEventOver()
	{
		mInfoController.SetStringData(mEventKey, "Y");
		gameObject.SetActive(false);
	}
}
