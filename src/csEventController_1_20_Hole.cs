/*
 * Ends the game whenever the player passes this tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class csEventController_1_20_Hole : csTileEventBase
{
	public csEventController_1_20_Hole()
	{

	}

	public override void PassTile()
	{
		base.PassTile();

		mPlayController.ShowGameOverPanel();
	}
}
