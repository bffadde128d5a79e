// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// a node with children. Children are kept in draw order (later = on top); with shouldSortByZ they are kept
// sorted by sortZ (stable, so equal sortZ keeps the order they were added or moved in).
using System.Collections.Generic;
using UnityEngine;

public class FContainer : FNode
{
	protected List<FNode> _childNodes = new List<FNode>();
	private bool _shouldSortByZ;

	public FContainer() : base()
	{
	}

	public bool shouldSortByZ
	{
		get { return _shouldSortByZ; }
		set
		{
			_shouldSortByZ = value;
			if (value) SortByZ();
		}
	}

	public override void HandleAddedToStage()
	{
		base.HandleAddedToStage();
		FNode[] children = _childNodes.ToArray();
		for (int i = 0; i < children.Length; i++)
		{
			children[i].HandleAddedToStage();
		}
	}

	public override void HandleRemovedFromStage()
	{
		base.HandleRemovedFromStage();
		FNode[] children = _childNodes.ToArray();
		for (int i = 0; i < children.Length; i++)
		{
			children[i].HandleRemovedFromStage();
		}
	}

	/// <summary>Adds on top (or moves to the top if already a child); a node in another container leaves it first.</summary>
	public void AddChild(FNode node)
	{
		if (node.container == this)
		{
			MoveChildToFront(node);
			return;
		}
		if (node.container != null) node.container.RemoveChild(node);
		_childNodes.Add(node);
		node.SetContainer(this);
		if (_isOnStage) node.HandleAddedToStage();
		if (_shouldSortByZ) SortByZ();
	}

	public void RemoveChild(FNode node)
	{
		if (node.container != this) return;
		node.SetContainer(null);
		_childNodes.Remove(node);
		if (node.isOnStage) node.HandleRemovedFromStage();
	}

	public void RemoveAllChildren()
	{
		FNode[] children = _childNodes.ToArray();
		for (int i = 0; i < children.Length; i++)
		{
			RemoveChild(children[i]);
		}
	}

	public int GetChildCount()
	{
		return _childNodes.Count;
	}

	public FNode GetChildAt(int index)
	{
		return _childNodes[index];
	}

	internal void MoveChildToFront(FNode node)
	{
		_childNodes.Remove(node);
		_childNodes.Add(node);
		if (_shouldSortByZ) SortByZ();
	}

	internal void MoveChildToBack(FNode node)
	{
		_childNodes.Remove(node);
		_childNodes.Insert(0, node);
		if (_shouldSortByZ) SortByZ();
	}

	internal void HandleChildSortZChanged()
	{
		if (_shouldSortByZ) SortByZ();
	}

	private void SortByZ()
	{
		// Insertion sort: stable, and the list is nearly always sorted already.
		for (int i = 1; i < _childNodes.Count; i++)
		{
			FNode node = _childNodes[i];
			int j = i - 1;
			while (j >= 0 && _childNodes[j].sortZ > node.sortZ)
			{
				_childNodes[j + 1] = _childNodes[j];
				j--;
			}
			_childNodes[j + 1] = node;
		}
	}
}

/// <summary>The root of the scene graph: always on the stage.</summary>
public class FStage : FContainer
{
	public FRenderer renderer = new FRenderer();

	public FStage() : base()
	{
		_isOnStage = true;
	}
}

/// <summary>Futile's renderer: nothing is drawn, so it holds nothing to clear.</summary>
public class FRenderer
{
	public void Clear()
	{
	}
}
