using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of everything that can be told about an event: popups, tile events and monsters. The tag
/// names the event and the info carries its details.
/// </summary>
public class csEventReceiver : MonoBehaviour {

	public virtual void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
	}
}
