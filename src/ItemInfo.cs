/// <summary>
/// Holds string fields for a mix entry, each starting empty rather than null.
/// </summary>
public class MixItemInfo
{
    public string mItemKey = string.Empty;
    public string mMixItemKey = string.Empty;
    public string mResultItemKey = string.Empty;
    public string mResultMessage = string.Empty;
    public string mSoundKey = string.Empty;    
}

/// <summary>
/// Plain string record for one item, also defaulting every field to empty.
/// </summary>
public class PlayerItemInfo
{
    public string mItemKey = string.Empty;
    public string mItemName = string.Empty;
    public string mItemDesc = string.Empty;
    public string mEventType = string.Empty;
    public string mItemSprite = string.Empty;
}
