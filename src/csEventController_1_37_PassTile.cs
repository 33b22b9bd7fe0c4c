/*
 * Tile event component that removes itself at start when the base reports its event over; passing
 * only runs base behavior.
 */
using UnityEngine;

public class csEventController_1_37_PassTile : csTileEventBase
{
    public string mActivateKey = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();

        if(mIsEventOver)
        {
            // Cleared before removal so the tile no longer reports an event.
            mTileInfo.mHaveEvent = false;
            Destroy(this);
        }
    }

    public override void PassTile()
    {
        base.PassTile();
    }

}
