using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a full-screen sprite out and in, and plays illustrations that fade and grow in.
/// </summary>
public class csFadeInOutController : MonoBehaviour {

	public UISprite mFadeSprite;
	public UISprite mIllustSprite;

	public void ScreenFadeOut(float _time, csEventReceiver _listener = null, string _tag = "")
	{
		StartCoroutine(FadeLoop(0f, 1f, _time, _listener, _tag));
	}

	public void ScreenFadeIn(float _time, csEventReceiver _listener = null, string _tag = "")
	{
		StartCoroutine(FadeLoop(1f, 0f, _time, _listener, _tag));
	}

	IEnumerator FadeLoop(float _from, float _to, float _time, csEventReceiver _listener, string _tag)
	{
		mFadeSprite.gameObject.SetActive(true);

		float t_Time = 0f;
		while(t_Time < _time)
		{
			SetAlpha(mFadeSprite, Mathf.Lerp(_from, _to, t_Time / _time));
			yield return null;
			t_Time += Time.deltaTime;
		}
		SetAlpha(mFadeSprite, _to);

		// A clear screen needs no cover.
		if(_to == 0f) mFadeSprite.gameObject.SetActive(false);
		if(_listener) _listener.Listener(_tag, null);
	}

	/// <summary>
	/// Fades and grows the illustration in over a second, tells the listener "SoundStart", holds
	/// it a second, fades it out, then tells the listener the tag.
	/// </summary>
	public void IllustFadeScaleAnimation(string _spriteName, csEventReceiver _listener, string _tag)
	{
		StartCoroutine(IllustLoop(_spriteName, _listener, _tag));
	}

	IEnumerator IllustLoop(string _spriteName, csEventReceiver _listener, string _tag)
	{
		mIllustSprite.spriteName = _spriteName;
		mIllustSprite.gameObject.SetActive(true);

		for(float t_Time = 0f; t_Time < 1f; t_Time += Time.deltaTime)
		{
			SetAlpha(mIllustSprite, t_Time);
			mIllustSprite.transform.localScale = Vector3.one * (0.5f + t_Time * 0.5f);
			yield return null;
		}
		SetAlpha(mIllustSprite, 1f);
		mIllustSprite.transform.localScale = Vector3.one;
		if(_listener) _listener.Listener("SoundStart", null);

		yield return new WaitForSeconds(1f);

		for(float t_Time = 0f; t_Time < 1f; t_Time += Time.deltaTime)
		{
			SetAlpha(mIllustSprite, 1f - t_Time);
			yield return null;
		}
		mIllustSprite.gameObject.SetActive(false);
		if(_listener) _listener.Listener(_tag, null);
	}

	static void SetAlpha(UISprite _sprite, float _alpha)
	{
		Color t_Color = _sprite.color;
		t_Color.a = _alpha;
		_sprite.color = t_Color;
	}
}
