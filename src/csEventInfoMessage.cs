/// <summary>
/// Shows its message when the tile is searched.
/// </summary>
public class csEventInfoMessage : csTileEventBase {

	public string mMessage = string.Empty;

	public override void Action()
	{
		base.Action();

		mPlayController.ShowMessagePopup(LO.String(mMessage));
	}
}
