using System.Collections.Generic;

/// <summary>
/// A listener that keeps the tags it hears and the last info.
/// </summary>
public class Recorder : csEventReceiver
{
	public List<string> Tags = new List<string>();
	public Dictionary<string, string> Info;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		Tags.Add(_tag);
		Info = _info;
	}
}
