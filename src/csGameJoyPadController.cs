/*
 * Turns touches on an on-screen direction pad into a direction string for the character
 * controller, and forwards button presses. Each frame Update raycasts the first touch in the UI
 * camera's space and maps the hit collider's name to UP, DOWN, LEFT or RIGHT; with no matching hit
 * or no touch the string is empty. It tints the pressed pad through SettingColorButton and writes
 * the string to mCharController.mInputString. ShowKeyPad shows the button groups after a 0.2
 * second delay, and only while mEnableJoyPad is set; HideKeyPad and
 * CompusionPadControlEnable(false) hide them.
 */
using UnityEngine;

public class csGameJoyPadController : MonoBehaviour {
	
	public Camera mUICamera;
	
	public UISprite mBtn_Up;
	public UISprite mBtn_Down;
	public UISprite mBtn_Left;
	public UISprite mBtn_Right;
	
	public csPlayGameController mPlayController;
	public csCharacterController mCharController;
	
	
	public GameObject mButtonListLeft;
	public GameObject mButtonListRight;
	
	public UISprite mSelectedItemSprite;
	public csIngameButtonRefresher mInGameButtonRefresher; 
	
	public string mState = string.Empty;
	public bool mEnableJoyPad = true;
	
	void Start () {
	
	}
	
	void Update () {
		
		if(!enabled) return;

		string t_InputString = string.Empty;
		
		if(Input.touchCount > 0)
		{
			Touch t_CurrentTouch = Input.GetTouch(0);
			
			Vector2 t_CurrentPos = mUICamera.ScreenToWorldPoint(t_CurrentTouch.position);
			
			// A zero direction makes the ray test only the point itself, so it hits the collider
			// under the finger.
			RaycastHit2D t_Hit = Physics2D.Raycast(t_CurrentPos, Vector2.zero);
			
			if(t_Hit.collider != null)
			{
				if(t_Hit.collider.name == "PadRight") t_InputString = "RIGHT";
				else if(t_Hit.collider.name == "PadLeft") t_InputString = "LEFT";
				else if(t_Hit.collider.name == "PadUp") t_InputString = "UP";
				else if(t_Hit.collider.name == "PadDown") t_InputString = "DOWN";
				else t_InputString = string.Empty;
			}
			else
			{
				t_InputString = string.Empty;
			}
		}
		else 
		{
			t_InputString = string.Empty;		
		}
		
		SettingColorButton(t_InputString);
		
		mCharController.mInputString = t_InputString;
	}
	
	
	
	public void SettingColorButton(string _state)
	{
		// Skips the colour work while the state is unchanged. On a change, all four buttons are
		// reset to white before the pressed one is dimmed to 0.8.
		if(_state == mState) return;
		
		mState = _state;
		
		mBtn_Up.color = new Color(1, 1, 1, 1.0f);
		mBtn_Down.color = new Color(1, 1, 1, 1.0f);
		mBtn_Left.color = new Color(1, 1, 1, 1.0f);
		mBtn_Right.color = new Color(1, 1, 1, 1.0f);
		
		if(mState == "UP")		mBtn_Up.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		else if(mState == "DOWN")	mBtn_Down.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		else if(mState == "LEFT")		mBtn_Left.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		else if(mState == "RIGHT")	mBtn_Right.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		
	}
	
	public void ButtonAction_A()
	{
		AudioController.Play("sound_0_09_ui_click");
		// The character controller is taken from mPlayController's object here, not from
		// mCharController.
		csCharacterController t_CharController = mPlayController.GetComponent<csCharacterController>();
		t_CharController.CharacterAction();
	}
	
	public void ButtonAction_B()
	{
		AudioController.Play("sound_0_09_ui_click");
		csCharacterController t_CharController = mPlayController.GetComponent<csCharacterController>();
		t_CharController.CharacterItemUse();
	}
	
	public void ButtonAction_Inventory()
	{
		AudioController.Play("sound_0_09_ui_click");
		mPlayController.mPopupController.ShowPopup("PopupInventory");
	}
	
	public void ShowKeyPad()
	{
		if(mEnableJoyPad)
			Invoke("TimeDelayShowKeyPad", 0.2f);
	}
	
	void TimeDelayShowKeyPad()
	{
		mButtonListLeft.SetActive(true);
		mButtonListRight.SetActive(true);
	}
	
	public void HideKeyPad()
	{
		// Cancelling the pending delayed show keeps a hide within 0.2 seconds of ShowKeyPad from
		// being undone.
		CancelInvoke("TimeDelayShowKeyPad");	
		mButtonListLeft.SetActive(false);
		mButtonListRight.SetActive(false);
	}
	
	public void CompusionPadControlEnable(bool _enable)
	{
		mEnableJoyPad = _enable;
		// Enabling only allows later ShowKeyPad calls; it does not show the pad by itself.
		if(!_enable) HideKeyPad();
	}
	
	
	
	public void Refresh_Button_B()
	{
		mInGameButtonRefresher.Refresh_Button_B();
	}
	
	
}
