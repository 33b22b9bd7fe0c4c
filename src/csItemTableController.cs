using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The item table from Resources/Table/ItemTable: key, tab, name, tab, description on each line.
/// </summary>
public class csItemTableController {

	private static csItemTableController mInstance = null;
	private Dictionary<string, PlayerItemInfo> mItemTable = new Dictionary<string, PlayerItemInfo>();

	public static csItemTableController GetInstance()
	{
		if(mInstance == null) mInstance = new csItemTableController();
		return mInstance;
	}

	csItemTableController()
	{
		TextAsset t_Asset = Resources.Load("Table/ItemTable", typeof(TextAsset)) as TextAsset;
		foreach(string t_Line in t_Asset.text.Split('\n'))
		{
			string[] t_Parts = t_Line.TrimEnd('\r').Split('\t');
			if(t_Parts.Length != 3) continue;

			PlayerItemInfo t_Info = new PlayerItemInfo();
			t_Info.mItemKey = t_Parts[0];
			t_Info.mItemName = t_Parts[1];
			t_Info.mItemDesc = t_Parts[2];
			mItemTable[t_Info.mItemKey] = t_Info;
		}
	}

	/// <summary>
	/// An unknown key gives an info with only its key.
	/// </summary>
	public PlayerItemInfo GetItemInfoKey(string _key)
	{
		PlayerItemInfo t_Info;
		if(mItemTable.TryGetValue(_key, out t_Info)) return t_Info;

		t_Info = new PlayerItemInfo();
		t_Info.mItemKey = _key;
		return t_Info;
	}
}
