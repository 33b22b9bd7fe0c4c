/// <summary>
/// When the beaker event clears, plays a cabinet-opening sound, calls OpenCabinet on each cabinet
/// in mCabinets and sets the room 1_37 monster-warning flag to "Y".
/// </summary>
public class csEventController_1_37_Beaker : csHaveItemEvent 
{

	#region 변수

	public csEventController_1_37_Cabinet[] mCabinets;

	#endregion

	#region 프로퍼티	



	#endregion

	#region 유니티 지원

	#endregion

	#region 상속	

	public override void EventClear()
	{
		base.EventClear ();

		this.mPlayController.AudioPlay("sound_1_47_metal_cabinet_open");
		foreach( csEventController_1_37_Cabinet cabinet in mCabinets )
		{
			cabinet.OpenCabinet();
		}

		this.mInfoController.SetStringData("EVENT_Room_1_37_MonsterWarning", "Y");

	}

	#endregion

	#region 상속	

	#endregion

}
