/// <summary>
/// Base of the tiles that set monsters off when passed.
/// </summary>
public class csPassTileMonsterTrigger : csTileEventBase {
}
