/*
 * Fires a one-time monster ambush on passing this tile: once the activation key reads "Y", the
 * first pass plays a crash, spawns the ghost at mMonsterCreateTile, flags the appearance and
 * shakes the screen.
 */
using UnityEngine;

public class csEventController_1_25_PassTileMonsterTrigger : csTileEventBase
{
    public csTileInfo mMonsterCreateTile;
    public string mActivateKey = string.Empty;
    
    public override void CustomStart()
    {
        base.CustomStart();
        
        // Drops the component at start if not yet armed or already fired.
        if(mInfoController.GetStringData(mActivateKey) != "Y" || mInfoController.GetStringData(mEventKey) == "Y")
        {
            Destroy(this);
        }
    }
    
    public override void PassTile()
    {
        base.PassTile();

        if(mInfoController.GetStringData(mEventKey) == "Y")
        {
            Destroy(this);
        }
        else
        {
            // Marked before the effects, so any later pass takes the Destroy branch.
            mInfoController.SetStringData(mEventKey, "Y");

            mPlayController.AudioPlay("sound_3_07_door_crash");
            mPlayController.MonsterAppear("tv_girl_ghost", mMonsterCreateTile, 5.0f, 20, string.Empty);
            mInfoController.SetStringData("EVENT_Room_1_25_MonsterAppear", "Y");
            mPlayController.ShakeScreen(false);
        }
    }
}
