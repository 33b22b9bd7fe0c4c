/*
 * A hole tile: passing it runs the base handling, then shows the game-over panel.
 */
using UnityEngine;

public class csEventController_3_22_Hole : csTileEventBase 
{
	public csTileInfo mResetPositionTile;

	public override void PassTile ()
	{
		base.PassTile ();
		mPlayController.ShowGameOverPanel(0f);
		
	}

}
