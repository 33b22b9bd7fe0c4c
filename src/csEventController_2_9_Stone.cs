/*
 * After the object falls over, every tile in mControlTiles is locked by clearing its mEnableMove
 * flag.
 */
using UnityEngine;

public class csEventController_2_9_Stone: csFallObject
{
    public csTileInfo[] mControlTiles;

    public override void FallOver()
    {
        base.FallOver();

        foreach (csTileInfo tile in this.mControlTiles)
        {
            tile.mEnableMove = false;
        }
    }
}
