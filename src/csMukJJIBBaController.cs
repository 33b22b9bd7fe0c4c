/*
 * Lets the player pick two arithmetic symbols in order and hands them to a listener.
 * ShowMukjjibbaController stores the listener, resets the picks and labels through InitData, and
 * shows the panel. Each operator button passes its symbol to AddString, which fills mFirst and
 * then mSecond, and ignores later picks until ButtonActionClear. ButtonActionEnter sends both
 * picks as "MukJJIBBaResult". Enter and Close both restore the keypad and hide the panel, but only
 * Enter notifies.
 */
using UnityEngine;
using System.Collections.Generic;

public class csMukJJIBBaController : MonoBehaviour {
	
	public UILabel mDescLabel;
	public UILabel mResultLabel1;
	public UILabel mResultLabel2;
	
	public UILabel mButtonPlus;
	public UILabel mButtonMinus;
	public UILabel mButtonMulti;
	public UILabel mButtonDivision;

	public csEventReceiver mListener = null;		
	public string mFirst = string.Empty;
	public string mSecond = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonActionPlus()
	{
		AddString("+");
	}
	
	public void ButtonActionMinus()
	{
		AddString("-");
	}
	
	public void ButtonActionMulti()
	{
		AddString("×");
	}
	
	public void ButtonActionDivision()
	{
		AddString("÷");
	}
	
	public void ButtonActionClear()
	{
		mFirst = string.Empty;
		mSecond = string.Empty;
		mResultLabel1.text = string.Empty;
		mResultLabel2.text = string.Empty;
	}
	
	public void ButtonActionEnter()
	{
			// Nothing happens without a listener. Clearing it afterwards makes a repeated press do
			// nothing until the panel is shown again.
			if(mListener != null)
			{
				GameObject t_PlayController = GameObject.Find("PlayGameController");
				csPlayGameController t_PlayGameController = t_PlayController.GetComponent<csPlayGameController>();
				t_PlayGameController.ShowKeyPad();
				
				
				AudioController.Play("sound_0_09_ui_click");
				
				Dictionary<string, string> t_ResultMuk = new Dictionary<string, string>();
				t_ResultMuk.Add("FIRST", mFirst);
				t_ResultMuk.Add("SECOND", mSecond);
				mListener.Listener("MukJJIBBaResult", t_ResultMuk);
				
				mListener = null;
				
				
				gameObject.SetActive(false);
			}
	}
	
	public void ButtonActionClose()
	{
		GameObject t_PlayController = GameObject.Find("PlayGameController");
		csPlayGameController t_PlayGameController = t_PlayController.GetComponent<csPlayGameController>();
		t_PlayGameController.ShowKeyPad();
		AudioController.Play("sound_0_09_ui_click");
		mListener = null;
		gameObject.SetActive(false);
	}
	
	
	public void ShowMukjjibbaController(bool _enable, csEventReceiver _listener)
	{
		mListener = _listener;
		
		InitData(_enable);
		gameObject.SetActive(true);
	}
	
	public void InitData(bool _enable)
	{
		mFirst = string.Empty;
		mSecond = string.Empty;
		mResultLabel1.text = string.Empty;
		mResultLabel2.text = string.Empty;
		// With _enable false, the description and button texts become question marks, but the
		// buttons still add their real symbols.
		if(_enable) 
		{
			mDescLabel.text = LO.SysString("sys_event_script_type_35");
			mButtonPlus.text	 = "+";
			mButtonMinus.text	 = "-";
			mButtonMulti.text	 = "×";
			mButtonDivision.text = "÷";
		}
		else
		{
			mDescLabel.text = "??????";	
			mButtonPlus.text	 = "??";
			mButtonMinus.text	 = "??";
			mButtonMulti.text	 = "??";
			mButtonDivision.text = "??";
		}
	}
	
	
	public void AddString(string _data)
	{
		AudioController.Play("sound_0_09_ui_click");
		// An empty field means that pick has not been made; once both are filled, presses only
		// play the click.
		if(mFirst == string.Empty) mFirst = _data;
		else if(mSecond == string.Empty) mSecond = _data;
		
		mResultLabel1.text = mFirst;
		mResultLabel2.text = mSecond;
	}
	
	public void StartAnimationDone()
	{
	}
	
}
