using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The play scene's hub on the object named PlayGameController: sound, messages, game over,
/// screen effects, the pad and monsters.
/// </summary>
public class csPlayGameController : MonoBehaviour {

	public GameObject mPlayerObject;
	public csGameJoyPadController mGamePadController;
	public csFadeInOutController mFadeInOutController;
	public csPopupController mPopupController;
	public Camera mMainCamera;

	private csGameInfoController mInfoController;
	private List<GameObject> mMonsters = new List<GameObject>();

	private float mShakeTime = 0f;
	private float mShakePower = 0f;
	private Vector3 mCameraOriPos;

	void Awake()
	{
		mInfoController = GetComponent<csGameInfoController>();
	}

	void Update()
	{
		if(mShakeTime <= 0f) return;

		mShakeTime -= Time.deltaTime;
		Vector3 t_Offset = new Vector3(Random.Range(-mShakePower, mShakePower), Random.Range(-mShakePower, mShakePower), 0f);
		mMainCamera.transform.position = mShakeTime > 0f ? mCameraOriPos + t_Offset : mCameraOriPos;
	}

	// Silent while the "ALL_SOUND_OFF" option is "Y".
	public void AudioPlay(string _key)
	{
		if(mInfoController.GetStringData("ALL_SOUND_OFF") == "Y") return;
		AudioController.Play(_key);
	}

	public void AudioStop(string _key)
	{
		AudioController.Stop(_key);
	}

	public void AudioPlayBGM(string _key)
	{
		csBGMManager.PlayBGM(_key);
	}

	public void SoundOptionRefresh()
	{
		if(mInfoController.GetStringData("ALL_SOUND_OFF") == "Y") csBGMManager.PauseTimer();
		else csBGMManager.ResumePlay();
	}

	public void ShowMessagePopup(string _message, csEventReceiver _listener = null, string _tag = "", float _delay = 0f)
	{
		if(_delay > 0f) StartCoroutine(DelayMessagePopup(_message, _listener, _tag, _delay));
		else ShowCenterMessageSingle(_message, _listener, _tag);
	}

	IEnumerator DelayMessagePopup(string _message, csEventReceiver _listener, string _tag, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		ShowCenterMessageSingle(_message, _listener, _tag);
	}

	/// <summary>
	/// Types the message in the centre popup; its last tap calls the listener with the tag.
	/// </summary>
	public void ShowCenterMessageSingle(string _message, csEventReceiver _listener = null, string _tag = "", string _type = "1")
	{
		GameObject t_Popup = mPopupController.ShowPopup("CenterMessage", _listener, _tag);
		csCenterMessageController t_Message = t_Popup.GetComponent<csCenterMessageController>();
		t_Message.ShowMessagePopup(_message, _type);
		t_Message.ShowAnimationReadyDone();
	}

	public void ShowCharacterMessagePopup(string _message, string _nameKey, csEventReceiver _listener, string _tag)
	{
		ShowCenterMessageSingle(LO.SysString(_nameKey) + " : " + _message, _listener, _tag);
	}

	public void SendCellphoneMessage(string _nameKey, string _textKey)
	{
		ShowCharacterMessagePopup(LO.String(_textKey), _nameKey, null, string.Empty);
	}

	public void ShowGameOverPanel(float _delay = 0f)
	{
		// The pad stays hidden for good, even when an open message closes after this.
		mGamePadController.CompusionPadControlEnable(false);
		if(_delay > 0f) Invoke("OpenGameOverPanel", _delay);
		else OpenGameOverPanel();
	}

	void OpenGameOverPanel()
	{
		mPopupController.ShowPopup("PopupGameOver");
	}

	/// <summary>
	/// Shakes the camera for half a second, then puts it back.
	/// </summary>
	public void ShakeScreen(bool _isStrong = false)
	{
		if(mShakeTime <= 0f) mCameraOriPos = mMainCamera.transform.position;
		mShakeTime = 0.5f;
		mShakePower = _isStrong ? 0.2f : 0.1f;
	}

	public void HideKeyPad()
	{
		mGamePadController.HideKeyPad();
	}

	public void ShowKeyPad()
	{
		mGamePadController.ShowKeyPad();
	}

	public void ScreenFadeOut(float _time, csEventReceiver _listener = null, string _tag = "")
	{
		mFadeInOutController.ScreenFadeOut(_time, _listener, _tag);
	}

	public void ScreenFadeIn(float _time, csEventReceiver _listener = null, string _tag = "")
	{
		mFadeInOutController.ScreenFadeIn(_time, _listener, _tag);
	}

	public void ShowEnding(string _endingKey)
	{
		HideKeyPad();
		mFadeInOutController.mIllustSprite.spriteName = _endingKey;
		mFadeInOutController.mIllustSprite.color = Color.white;
		mFadeInOutController.mIllustSprite.gameObject.SetActive(true);
	}

	/// <summary>
	/// Puts the monster prefab of that key on the tile, chasing the player at the given speed.
	/// </summary>
	public void MonsterAppear(string _monsterKey, csTileInfo _tile, float _speed, float _findPathOffset, string _direction = "")
	{
		GameObject t_Monster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(_monsterKey, "Monster/");
		t_Monster.transform.position = _tile.transform.position;

		csMonsterNav t_Nav = t_Monster.GetComponent<csMonsterNav>();
		t_Nav.mSpeed = _speed;
		t_Nav.mFindPathOffset = (int)_findPathOffset;
		t_Nav.mCurrentTile = _tile;
		t_Nav.mDirection = _direction;

		mMonsters.Add(t_Monster);
	}

	public void MonsterDisappear()
	{
		foreach(GameObject t_Monster in mMonsters) Destroy(t_Monster);
		mMonsters.Clear();
	}
}
