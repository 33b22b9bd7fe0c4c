/*
 * Each crossing of this tile costs the player 20 HP and plays a damage sound.
 */
using UnityEngine;

public class csEventController_3_14_HydrochloricAcid : csTileEventBase 
{
	public override void PassTile()
	{
		base.PassTile ();
		mCharController.SetDamage_HP (20);
		mPlayController.AudioPlay ("sound_3_41_damage");
	}
}
