/*
 * Drives a wall switch that, once on, removes a barred window and lets blocked tiles be walked.
 * SwitchOn makes the change with sounds and a popup, and stores "Y" under the event key.
 * CustomStart makes the same sprite, window and tile changes silently when mIsEventOver is already
 * true at start. Otherwise it shows the off sprite. Action plays a click and adds a message only
 * after the switch is on.
 */
using UnityEngine;
using System.Xml.XPath;

public class csEventController_2_28_Switch : csTileEventBase
{
    public GameObject mSwitchOnSprite;
    public GameObject mSwitchOffSprite;
    public GameObject mSteelBarredWindow;
    
    /// <summary>
    /// Each listed tile is made walkable and has its csEventReceiver removed, if it has one.
    /// </summary>
    public csTileInfo[] mEnableMoveControlTiles;
    
    public void SwitchOn()
    {
        mIsEventOver = true;
        
        mPlayController.AudioPlay( "sound_3_66_Button_Push" );
        mInfoController.SetStringData( mEventKey, "Y" );
        mPlayController.ShowMessagePopup( LO.String("text_3_25_2") );
        
        mSwitchOnSprite.SetActive( true );
        mSwitchOffSprite.SetActive( false );
        
        mSteelBarredWindow.SetActive( false );
        
        mPlayController.AudioPlay( "sound_3_62_metal_bar_down" );
        
        // This loop matches the one in CustomStart, so a switch turned on now and one restored at
        // start leave the tiles alike.
        foreach( csTileInfo eachTile in mEnableMoveControlTiles )
        {
            eachTile.mEnableMove = true;
            
            csEventReceiver receiver = eachTile.GetComponent<csEventReceiver>();
            if( receiver )
            {
                Destroy( receiver );
            }
        }
    }
    
    public override void CustomStart()
    {
        base.CustomStart();
        
        if( mIsEventOver )
        {
            mSwitchOnSprite.SetActive( true );
            mSwitchOffSprite.SetActive( false );
            
            mSteelBarredWindow.SetActive( false );
            
            foreach( csTileInfo eachTile in mEnableMoveControlTiles )
            {
                eachTile.mEnableMove = true;
                
                csEventReceiver receiver = eachTile.GetComponent<csEventReceiver>();
                if( receiver )
                {
                    Destroy( receiver );
                }
            }
        }
        else
        {
            mSwitchOnSprite.SetActive( false );
            mSwitchOffSprite.SetActive( true );
        }
    }
        
	public override void Action()
	{
		base.Action();

		mPlayController.AudioPlay("sound_3_63_switch_click1");
		
		// Before the switch is on, pressing only plays the click.
		if(mIsEventOver) mPlayController.ShowMessagePopup( LO.String("text_3_23_5") );
    }
}
