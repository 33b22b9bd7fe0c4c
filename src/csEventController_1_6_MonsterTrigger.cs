using mPack;
using PreviewLabs;
using UnityEngine;

public class csEventController_1_6_MonsterTrigger : csTileEventBase {

    public csTileInfo mCreateMonsterTile;
    public string mActivateKey = string.Empty;

    public override void PassTile()
    {
        base.PassTile();

        // An empty activation key means the trigger is not armed yet; any other stored value arms
        // it.
        if (mInfoController.GetStringData(mActivateKey) == string.Empty)    // 몬스터 생성 트리거 발동키 검사.
            return;

        // The event key is written on every armed pass, and the monster spawns each time.
        mInfoController.SetStringData(mEventKey, "Y");
        mPlayController.MonsterAppear("monster_many_eye", mCreateMonsterTile, 10f, 70f, string.Empty);
    }
}
