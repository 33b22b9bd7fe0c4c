/*
 * Spawns the head monster with a screen shake and slam when the closet event clears, and removes
 * this component at start if its event key already holds Y.
 */
using mPack;
using PreviewLabs;
using UnityEngine;

public class csEventController_1_5_Closet : csHaveItemEvent {

    public csTileInfo mMonsterCreateTile;

    public override void CustomStart()
    {
        if (mInfoController.GetStringData(mEventKey) == "Y")
            Destroy(this);
    }

    public override void EventClear()
    {
        mPlayController.MonsterAppear("monster_head", mMonsterCreateTile, 5f, 20f, string.Empty);
        // Unity's Destroy takes effect after the current frame, so the lines below still run.
        Destroy(this);
        mInfoController.SetStringData("EVENT_Room_1_5_MonsterAppear", "Y");
        mPlayController.ShakeScreen(false);
        mPlayController.AudioPlay("sound_3_77_slam");
    }
}
