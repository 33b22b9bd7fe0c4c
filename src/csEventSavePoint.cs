/// <summary>
/// A save point; locked while a monster is loose.
/// </summary>
public class csEventSavePoint : csTileEventBase {

	public bool mIsLocked = false;
}
