using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state: saved strings by key and held items with their counts, kept as text in the
/// order they were gained.
/// </summary>
public class csGameInfoController : MonoBehaviour {

	private Dictionary<string, string> mStringData = new Dictionary<string, string>();
	private List<string> mItemKeys = new List<string>();
	private Dictionary<string, string> mItemCounts = new Dictionary<string, string>();

	public string GetStringData(string _key)
	{
		string t_Value;
		return mStringData.TryGetValue(_key, out t_Value) ? t_Value : string.Empty;
	}

	public void SetStringData(string _key, string _value)
	{
		mStringData[_key] = _value;
	}

	/// <summary>
	/// Also sets "ITEM_" + key to "Y", which stays after the item is spent.
	/// </summary>
	public void AddItemCount(string _key, string _count = "1")
	{
		if(!mItemKeys.Contains(_key)) mItemKeys.Add(_key);
		mItemCounts[_key] = (int.Parse(ItemCount(_key)) + int.Parse(_count)).ToString();
		SetStringData("ITEM_" + _key, "Y");
	}

	/// <summary>
	/// An item whose count reaches 0 leaves the list.
	/// </summary>
	public void SubItemCount(string _key, string _count = "1")
	{
		int t_Count = int.Parse(ItemCount(_key)) - int.Parse(_count);
		if(t_Count > 0)
		{
			mItemCounts[_key] = t_Count.ToString();
			return;
		}
		mItemKeys.Remove(_key);
		mItemCounts.Remove(_key);
	}

	public string ItemCount(string _key)
	{
		string t_Count;
		return mItemCounts.TryGetValue(_key, out t_Count) ? t_Count : "0";
	}

	public Dictionary<string, string> GetItemList()
	{
		Dictionary<string, string> t_List = new Dictionary<string, string>();
		foreach(string t_Key in mItemKeys) t_List.Add(t_Key, mItemCounts[t_Key]);
		return t_List;
	}
}
