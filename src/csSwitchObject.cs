/*
 * Base for switch components: finds the game info controller at Start and leaves the switch hooks
 * empty for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;
using P31RestKit;

public class csSwitchObject : MonoBehaviour
{
	public GameObject mPlayObject = null;
	public csGameInfoController mInfoController = null;
	public string mEventKey = string.Empty;

	void Start()
	{
		// A scene object named PlayGameController is required; without it, the next line throws.
		mPlayObject = GameObject.Find("PlayGameController");
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public virtual void SwitchTrigger()
	{
	}

	public virtual void Init_SwitchOn()
	{
	}
	public virtual void Init_SwitchOff()
	{
	}
}
