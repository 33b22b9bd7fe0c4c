using UnityEngine;

/// <summary>
/// Base of a room map. On arrival the pad is hidden while the room fades in; the map hears
/// "MoveMapFadeInEnd" when the fade is over.
/// </summary>
public class csEventTileMapBase : csEventReceiver {

	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start()
	{
		GameObject t_PlayObject = GameObject.Find("PlayGameController");
		mPlayController = t_PlayObject.GetComponent<csPlayGameController>();
		mInfoController = t_PlayObject.GetComponent<csGameInfoController>();

		mPlayController.HideKeyPad();
		mPlayController.ScreenFadeIn(1.0f, this, "MoveMapFadeInEnd");
	}
}
