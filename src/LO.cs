using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Localized texts from Resources/Localization: Text for game texts, System for system texts and
/// speaker names. Each line is key, tab, text. A missing key returns the key.
/// </summary>
public class LO {

	private static Dictionary<string, string> mTexts = null;
	private static Dictionary<string, string> mSysTexts = null;

	public static string String(string _key)
	{
		if(mTexts == null) mTexts = LoadTable("Localization/Text");
		return Find(mTexts, _key);
	}

	public static string SysString(string _key)
	{
		if(mSysTexts == null) mSysTexts = LoadTable("Localization/System");
		return Find(mSysTexts, _key);
	}

	static string Find(Dictionary<string, string> _table, string _key)
	{
		string t_Text;
		return _table.TryGetValue(_key, out t_Text) ? t_Text : _key;
	}

	static Dictionary<string, string> LoadTable(string _path)
	{
		Dictionary<string, string> t_Table = new Dictionary<string, string>();
		TextAsset t_Asset = Resources.Load(_path, typeof(TextAsset)) as TextAsset;
		foreach(string t_Line in t_Asset.text.Split('\n'))
		{
			string[] t_Parts = t_Line.TrimEnd('\r').Split('\t');
			if(t_Parts.Length == 2) t_Table[t_Parts[0]] = t_Parts[1];
		}
		return t_Table;
	}
}
