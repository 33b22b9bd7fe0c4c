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
        // it. A saved "Y" under the event key means the monster has already come.
        if (mInfoController.GetStringData(mActivateKey) == string.Empty || mInfoController.GetStringData(mEventKey) == "Y")    // 몬스터 생성 트리거 발동키 검사.
            return;

        // The event key is written first, so the monster spawns on the first armed pass only.
        mInfoController.SetStringData(mEventKey, "Y");
        mPlayController.MonsterAppear("monster_many_eye", mCreateMonsterTile, 10f, 70f, string.Empty);
    }
}
