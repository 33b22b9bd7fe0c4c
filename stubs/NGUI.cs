// Stand-in for the NGUI widget kit: the label, sprite and grid widgets the game's popups and pad
// use. Nothing is drawn; the widgets hold their text, sprite name and colour.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public Color color = Color.white;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;

	// Lays the active children out one under another.
	public void Reposition()
	{
		int t_Row = 0;
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t_Child = transform.GetChild(i);
			if(!t_Child.gameObject.activeSelf) continue;
			t_Child.localPosition = new Vector3(0f, -cellHeight * t_Row, 0f);
			t_Row++;
		}
	}
}
