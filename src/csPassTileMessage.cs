/// <summary>
/// Shows its message the first time the tile is passed.
/// </summary>
public class csPassTileMessage : csTileEventBase {

	public string mMessage = string.Empty;

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.ShowMessagePopup(LO.String(mMessage));
		}
	}
}
