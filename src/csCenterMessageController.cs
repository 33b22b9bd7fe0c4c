/*
 * Reveals queued messages in a label one character at a time and steps through them on button
 * presses. The Show methods fill mMessageContainer, set the background and activate the popup, but
 * the reveal only starts when ShowAnimationReadyDone runs. That method repeats TryToShowString
 * every 0.02 seconds, and TryToShowString uses the label's current length as its cursor into
 * mMessageContainer[0], so the label must always hold a prefix of that message.
 * MessageButtonAction completes a message that is still being revealed; on a later press it drops
 * the message and either starts the next one or closes the popup and notifies mListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class csCenterMessageController : csPopup
{
	public UILabel mMessageLabel;
	public UISprite mUiSprite;
	public GameObject mUiSpriteObject;
	
	public List<string> mMessageContainer = new List<string>();
	public string mCurrentString = string.Empty;
	
	public void ShowMessagePopup(string _message, string _type = "1")
	{
		mUiSpriteObject.SetActive(true);
		
		// Type "3" hides the background entirely; any other unrecognised type leaves it shown with
		// the sprite it already had.
		if(_type == "1") mUiSprite.spriteName = "ui_black_bg";
		else if(_type == "2") mUiSprite.spriteName = "black_cover_new_UI";
		else if(_type == "3") mUiSpriteObject.SetActive(false);
			
		// Messages still queued from an earlier call are discarded, and the label is emptied so
		// the reveal starts from the first character.
		mMessageLabel.text = string.Empty;
		mMessageContainer.Clear();
		mMessageContainer.Add(_message);
		gameObject.SetActive(true);
	}

	public void ShowUserMessagePopup(List<string> _container, string _type = "1")
	{
		mUiSpriteObject.SetActive(true);

		if(_type == "1") mUiSprite.spriteName = "ui_black_bg";
		else if(_type == "2") mUiSprite.spriteName = "black_cover";
		else if(_type == "3") mUiSpriteObject.SetActive(false);
			
		mMessageLabel.gameObject.SetActive(true);
		mMessageLabel.text = string.Empty;
		
		mMessageContainer.Clear();
		for(int i = 0; i < _container.Count; i++)
		{
			mMessageContainer.Add(_container[i]);
		}
		gameObject.SetActive(true);
	}

	public void ShowAnimationReadyDone()
	{
		UnityEngine.Debug.Log("StartAnimationDone");
		
		// Cancelling first keeps a second call from running two reveals at once.
		if(IsInvoking("TryToShowString")) CancelInvoke("TryToShowString");
		mMessageLabel.text = string.Empty;
		InvokeRepeating("TryToShowString", 0.02f, 0.02f);
		
	}
	
	public void TryToShowString()
	{
		
		if(mMessageContainer.Count > 0)
		{
			mCurrentString = mMessageContainer[0];	
			string t_CurrentText = mMessageLabel.text;
			if(t_CurrentText.Length < mCurrentString.Length)
			{
				string t_WillAdd = string.Empty;
				string t_NextString = mCurrentString.Substring(t_CurrentText.Length, 1);
				// A "[" starts a bracketed code that is added in one step, so a partly written
				// code never shows. Example: with label "Hi" and message "Hi[ff0000]red[-]", index
				// 2+7 is "]", so the label jumps to the first 10 characters. Later, at index 13,
				// only 3 characters fit, index 15 is "]", and the label becomes all 16 characters.
				if(t_NextString == "[")
				{
					if(t_CurrentText.Length + 8 <= mCurrentString.Length)
					{
						string t_EndIcon = mCurrentString.Substring(t_CurrentText.Length + 7, 1);
						if(t_EndIcon == "]")
						{
							t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 8);		
						}
						else if(mCurrentString.Substring(t_CurrentText.Length + 2, 1) == "]")
						{
							t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 3);
						}
						else
						{
							t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 1);		
						}
					}
					else if(t_CurrentText.Length + 3 <= mCurrentString.Length)
					{
						string t_EndIcon = mCurrentString.Substring(t_CurrentText.Length + 2, 1);
						if(t_EndIcon == "]")
						{
							t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 3);		
						}
						else
						{
							t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 1);		
						}
						
					}
					else
					{
						t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 1);
					}
				}
				else
				{
					t_WillAdd = mCurrentString.Substring(0, t_CurrentText.Length + 1);
				}
				mMessageLabel.text = t_WillAdd;
			}
			else
			{
				
			}
		}
		else
		{
			CancelInvoke("TryToShowString");
		}
	}
	
	public void MessageButtonAction()
	{
		string t_CompareString = mMessageContainer[0];
		
		// While the reveal is still running, a press shows the whole message at once and does
		// nothing else.
		if(t_CompareString.Length != mMessageLabel.text.Length)
		{
			if(IsInvoking("TryToShowString"))
			{
				CancelInvoke("TryToShowString");
				mMessageLabel.text = t_CompareString;
			}			
			return;
		}
		mMessageLabel.text = string.Empty;
		
		mMessageContainer.RemoveAt(0);
		CancelInvoke("TryToShowString");
		
		// The last message is done, so the keypad comes back before the popup closes and the
		// listener is told with mTag.
		if(mMessageContainer.Count == 0)
		{
			GameObject t_PlayController = GameObject.Find("PlayGameController");
			csPlayGameController t_PlayGameController = t_PlayController.GetComponent<csPlayGameController>();
			t_PlayGameController.ShowKeyPad();
			
			CloseObject();
			if(mListener != null) mListener.Listener(mTag, null);
		}
		else
		{
			ShowAnimationReadyDone();
		}
	}
	
	
}
