/*
 * Turns stepping onto a keyboard tile into input for the linked sign. Each pass sends this tile's
 * mScale to mSign.InputKeyboard, then plays mSoundTag.
 */
using UnityEngine;

public class csEventController_1_3_Keyboard : csTileEventBase
{

	#region 변수

	public csEventController_1_3_Sign mSign;

	/// <summary>
	/// Value forwarded to the sign on every pass; it is set per tile, so each tile sends its own
	/// value.
	/// </summary>
	public string mScale = "0";

	public string mSoundTag = string.Empty;

	#endregion

	#region 프로퍼티

	#endregion

	#region 델리게이트 & 이벤트

	#endregion

	#region 유니티 지원

	#endregion

	#region 상속

	public override void PassTile()
	{
		base.PassTile();
		this.mSign.InputKeyboard( this.mScale );
		this.mPlayController.AudioPlay( this.mSoundTag );
	}

	#endregion

	#region 콜백

	#endregion

	#region 오버라이드

	#endregion

	#region 델리게이트 수신

	#endregion

	#region public 함수

	#endregion

	#region private 함수

	#endregion

	#region 코루틴

	#endregion
}
