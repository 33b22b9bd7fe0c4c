using UnityEngine;

/// <summary>
/// A footprint hidden until the tile is first passed.
/// </summary>
public class csEventController_2_24_PassTileFootPrint : csTileEventBase {

	public GameObject mFootPrint;

	public override void CustomStart()
	{
		base.CustomStart();

		if(!mIsEventOver) mFootPrint.SetActive(false);
	}

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mFootPrint.SetActive(true);
		}
	}
}
