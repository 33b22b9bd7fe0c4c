/*
 * When the map fade-in ends, any ending monster still flagged as present is removed, and the
 * keypad is shown in every case.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class csTileMapController_1_99 : csEventTileMapBase {

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null){
		
		base.Listener (_tag, _info);

		if(_tag == "MoveMapFadeInEnd"){
			//맵 페이드인이 끝났을때
			
			if(mInfoController.GetStringData("EVENT_EndingMonsterAppear") == "Y"){
				//엔딩에 등장하는 텐틱클이 등장했다면
				//사라지게 한다.
				mInfoController.SetStringData("EVENT_EndingMonsterAppear", "N");
				
				mPlayController.MonsterDisappear();
			}
			//키패드를 보여준다
			mPlayController.ShowKeyPad();
		}
	}
}
