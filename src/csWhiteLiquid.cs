/*
 * Damages the player while they are on the tile, but only once the activate key is stored as "Y"
 * and the event key is not. Passing the tile plays a walking sound and calls SetDamage at once and
 * then every second. A PlayerLeave message or disabling the object stops it.
 */
using UnityEngine;
using System.Collections.Generic;

public class csWhiteLiquid : csTileEventBase 
{
	public string			mActivateKey	= string.Empty;

	// 액체에서 1초마다 30 데미지
	public float			mDamageHp		= 10.0f;
	public float			mDamageWp		= 30.0f;

	public override void CustomStart()
	{
		base.CustomStart();

		// 해당 용기를 처음 집어넣을 때에만 저장되기 때문에 참.
		if( mInfoController.GetStringData( mActivateKey ) != "Y" )
		{
			Destroy( this );
			return;
		}
	}

	void OnDisable()
	{
		CancelInvoke();
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener( _tag, _info );

		if( _tag == "PlayerLeave" )
			CancelInvoke( "SetDamage" );
	}
	
	public override void PassTile()
	{
		base.PassTile();

		// 해당 용기를 처음 집어넣을 때에만 저장되기 때문에 참.
		if( mInfoController.GetStringData( mActivateKey ) != "Y" )
			return;

		if( mInfoController.GetStringData( mEventKey ) == "Y" )
			return;

		mPlayController.AudioPlay( "Sound_1_68_mud_walk" );

		// A delay of 0 applies the first hit immediately; later hits come every 1 second.
		InvokeRepeating( "SetDamage", 0, 1 );
	}

	void SetDamage()
	{
		mCharController.SetDamage_HP_WP( mDamageHp, mDamageWp );
	}
}
