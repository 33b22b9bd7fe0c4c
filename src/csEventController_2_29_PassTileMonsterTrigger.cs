/*
 * Spawns a monster once on a tile pass, but only when the flag under mActivateKey is "Y". Without
 * that flag at start, the component clears the tile's event and removes itself. Otherwise PassTile
 * sets the event key, then shakes the screen, spawns the monster at mCreateMonsterTile and locks
 * mSavePoint.
 */
using UnityEngine;
using System.Xml.XPath;

public class csEventController_2_29_PassTileMonsterTrigger : csTileEventBase
{
    public csTileInfo mCreateMonsterTile;
    public csEventSavePoint mSavePoint;
    public string mActivateKey = "ITEM_item_2_30_woman_passage_key";
    
    public override void CustomStart()
    {
        base.CustomStart();
        
        if( mInfoController.GetStringData( mActivateKey ) != "Y" )
        {
            mTileInfo.mHaveEvent = false;
            // Unity destroys the component at the end of the frame. The return stops the rest of
            // CustomStart from running.
            Destroy( this );
            return;
        }
    }
    
    public override void PassTile ()
    {
        base.PassTile ();
        
        // The activate flag is checked again on every pass, apart from the check at start.
        if( mInfoController.GetStringData( mActivateKey ) != "Y" ) return;
        
        if( mInfoController.GetStringData( mEventKey ) != "Y" )
        {
            mInfoController.SetStringData( mEventKey, "Y" );
            
            mPlayController.ShakeScreen( false );
            mPlayController.AudioPlay( "sound_3_77_slam" );
            mPlayController.MonsterAppear( "monster_many_eye", mCreateMonsterTile, 10, 70 );
            
            mSavePoint.mIsLocked = true;
        }
    }
}
