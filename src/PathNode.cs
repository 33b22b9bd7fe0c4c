/*
 * Represents one tile as a search node. The constructor reads grid indices from the tile's
 * csTileInfo into pos, and the transform position into mWorldPos. CompareTo orders nodes by
 * estimatedCost alone, so a sorted list puts the cheapest estimate first. Besides the single
 * parent field, mParentContainer keeps one parent per string key, so separate searches can record
 * their own parent chains on the same node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PathNode : IComparable
{
    public List<int> links = new List<int>();

    public List<PathNode> nodeLinks = new List<PathNode>();

    public Vector2 pos;
    public float cost = 1f;
    public float estimatedCost;
    public PathNode parent;

    public Dictionary<string, PathNode> mParentContainer = new Dictionary<string, PathNode>();

    // Unity GameObject
    public GameObject mGameObject;

    public Vector2 mWorldPos;

    public PathNode(GameObject _gameObject)
    {
        mGameObject = _gameObject;

        csTileInfo tileInfo = _gameObject.GetComponent<csTileInfo>();
        pos = new Vector2(tileInfo.mTileIndexX, tileInfo.mTileIndexY);
        mWorldPos = new Vector2(mGameObject.transform.position.x, mGameObject.transform.position.y);
    }

    public int CompareTo(object obj)
    {
        PathNode n = obj as PathNode;
        if (estimatedCost < n.estimatedCost) return -1;
        if (estimatedCost > n.estimatedCost) return 1;
        return 0;
    }

    public PathNode Clone()
    {
        // The constructor re-reads pos and mWorldPos from the GameObject, so only the search state
        // is copied below.
        PathNode newClone = new PathNode(mGameObject);

        newClone.cost = cost;
        newClone.estimatedCost = estimatedCost;
        // The parent chain is cloned recursively up to the root, whereas nodeLinks and
        // mParentContainer entries below still point at the same node objects.
        if (parent != null)
            newClone.parent = parent.Clone();

        foreach (int link in links) { newClone.links.Add(link); }
        foreach (PathNode link in nodeLinks) { newClone.nodeLinks.Add(link); }

        foreach (string key in mParentContainer.Keys)
        {
            PathNode parentNode = mParentContainer[key];
            newClone.mParentContainer.Add(key, parentNode);
        }

        newClone.mGameObject = mGameObject;
        return newClone;
    }

    public void SetParentContainer(string _tagKey, PathNode _node)
    {
        if (mParentContainer.ContainsKey(_tagKey))
        {
            mParentContainer[_tagKey] = _node;
        }
        else
        {
            mParentContainer.Add(_tagKey, _node);
        }
    }

    /// <summary>
    /// Dropping the key leaves the start node without a parent for that key, so a walk up the
    /// parents ends here with null.
    /// </summary>
    public void InitStartNode(string _tagKey)
    {
        if (mParentContainer.ContainsKey(_tagKey))
        {
            mParentContainer.Remove(_tagKey);
        }
    }

    public PathNode GetParentNodeForKey(string _tagKey)
    {
        if (mParentContainer.ContainsKey(_tagKey))
        {
            return mParentContainer[_tagKey];
        }
        return null;
    }

    /// <summary>
    /// Returns the removed parent, or null when the key was absent, in which case the container is
    /// left unchanged.
    /// </summary>
    public PathNode RemoveParentForKey(string _tagKey)
    {
        if (mParentContainer.ContainsKey(_tagKey))
        {
            PathNode parentNode = mParentContainer[_tagKey];
            mParentContainer.Remove(_tagKey);

            return parentNode;
        }

        return null;
    }
}
