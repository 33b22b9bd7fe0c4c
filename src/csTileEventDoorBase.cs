/// <summary>
/// A door tile. While mEventState is "LOCK", A runs LockedDoorEvent.
/// </summary>
public class csTileEventDoorBase : csTileEventBase {

	public string mEventState = string.Empty;

	public override void Action()
	{
		base.Action();

		if(mEventState == "LOCK") LockedDoorEvent();
	}

	public virtual void LockedDoorEvent()
	{
	}
}
