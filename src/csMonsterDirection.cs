using UnityEngine;

/// <summary>
/// Whether the monster's walk is playing.
/// </summary>
public class csMonsterDirection : MonoBehaviour {

	public bool mIsPlaying = false;
}
