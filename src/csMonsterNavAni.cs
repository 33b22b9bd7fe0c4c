using UnityEngine;

/// <summary>
/// Walks the monster to a tile, facing the way it goes, and reports when it is there.
/// </summary>
public class csMonsterNavAni : MonoBehaviour {

	public Animator mAnimator;
	// As for the blades, 0.3 world units per second for each point of speed.
	public float mSpeed = 5f;
	public string mDirection = string.Empty;

	private Transform mTargetTile = null;
	private csEventReceiver mListener = null;
	private string mTag = string.Empty;

	/// <summary>
	/// Faces the given direction, or the move's own when it is empty, walks to the tile with those
	/// indices, then calls the listener with the tag.
	/// </summary>
	public void MoveAndShowDirection(Vector2 _tileIndex, string _direction, csEventReceiver _listener, string _tag)
	{
		mTargetTile = csTileInfo.GetTileInfo((int)_tileIndex.x, (int)_tileIndex.y).transform;
		mListener = _listener;
		mTag = _tag;

		Vector3 t_Delta = mTargetTile.position - transform.position;
		if(_direction != string.Empty) mDirection = _direction;
		else if(Mathf.Abs(t_Delta.x) > Mathf.Abs(t_Delta.y)) mDirection = t_Delta.x > 0f ? "RIGHT" : "LEFT";
		else if(t_Delta.y != 0f) mDirection = t_Delta.y > 0f ? "UP" : "DOWN";
	}

	void Update()
	{
		if(mTargetTile == null) return;

		transform.position = Vector3.MoveTowards(transform.position, mTargetTile.position, mSpeed * 0.3f * Time.deltaTime);
		if(transform.position != mTargetTile.position) return;

		mTargetTile = null;
		if(mListener) mListener.Listener(mTag, null);
	}
}
