// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// the base node. Position, scale, rotation (degrees, clockwise), alpha and visibility; transforms between
// local, other-node, global (stage parent) and screen space; update listeners that run while the node is on
// the stage. It also carries the game's DawnBringer 32 colour names (shared contract in /work/HELPERS.md).
using System;
using System.Collections.Generic;
using UnityEngine;

public class FNode
{
	protected float _x;
	protected float _y;
	protected float _scaleX = 1f;
	protected float _scaleY = 1f;
	protected float _rotation;
	protected float _alpha = 1f;
	protected float _sortZ;
	protected bool _isVisible = true;
	protected bool _isOnStage;
	protected FContainer _container;

	private Futile.FutileUpdateDelegate _updateDelegate;

	public FNode()
	{
	}

	public float x { get { return _x; } set { _x = value; } }
	public float y { get { return _y; } set { _y = value; } }
	public float scaleX { get { return _scaleX; } set { _scaleX = value; } }
	public float scaleY { get { return _scaleY; } set { _scaleY = value; } }

	/// <summary>Reads scaleX; sets both.</summary>
	public float scale
	{
		get { return _scaleX; }
		set { _scaleX = value; _scaleY = value; }
	}

	/// <summary>Degrees, clockwise.</summary>
	public float rotation { get { return _rotation; } set { _rotation = value; } }

	public float alpha { get { return _alpha; } set { _alpha = Math.Max(0f, Math.Min(1f, value)); } }

	public bool isVisible { get { return _isVisible; } set { _isVisible = value; } }

	public float sortZ
	{
		get { return _sortZ; }
		set
		{
			_sortZ = value;
			if (_container != null) _container.HandleChildSortZChanged();
		}
	}

	public FContainer container { get { return _container; } }

	internal bool isOnStage { get { return _isOnStage; } }

	public Vector2 GetPosition()
	{
		return new Vector2(_x, _y);
	}

	public void SetPosition(Vector2 position)
	{
		_x = position.x;
		_y = position.y;
	}

	public void SetPosition(float x, float y)
	{
		_x = x;
		_y = y;
	}

	// ---- containers ----

	internal void SetContainer(FContainer container)
	{
		_container = container;
	}

	public void RemoveFromContainer()
	{
		if (_container != null) _container.RemoveChild(this);
	}

	public void MoveToFront()
	{
		if (_container != null) _container.MoveChildToFront(this);
	}

	public void MoveToBack()
	{
		if (_container != null) _container.MoveChildToBack(this);
	}

	// ---- stage and update listeners ----

	public virtual void HandleAddedToStage()
	{
		_isOnStage = true;
		if (_updateDelegate != null) Futile.instance.AddUpdateListener(_updateDelegate);
	}

	public virtual void HandleRemovedFromStage()
	{
		_isOnStage = false;
		if (_updateDelegate != null) Futile.instance.RemoveUpdateListener(_updateDelegate);
	}

	/// <summary>
	/// The handler runs once a frame from Futile's Update while this node is on the stage (it is registered
	/// when the node is added to the stage and dropped when it leaves). A second call replaces the handler.
	/// </summary>
	public void ListenForUpdate(Futile.FutileUpdateDelegate handler)
	{
		if (_updateDelegate != null && _isOnStage) Futile.instance.RemoveUpdateListener(_updateDelegate);
		_updateDelegate = handler;
		if (_isOnStage) Futile.instance.AddUpdateListener(handler);
	}

	public void RemoveListenForUpdate()
	{
		if (_updateDelegate != null && _isOnStage) Futile.instance.RemoveUpdateListener(_updateDelegate);
		_updateDelegate = null;
	}

	/// <summary>No node of the game listens for fixed updates, so there is never one to drop.</summary>
	public void RemoveListenForFixedUpdate()
	{
	}

	// ---- transforms ----

	/// <summary>A point in this node's space, in its container's space: scale, then rotate clockwise, then move.</summary>
	private Vector2 LocalToContainer(Vector2 local)
	{
		double radians = _rotation * Math.PI / 180.0;
		float cos = (float)Math.Cos(radians);
		float sin = (float)Math.Sin(radians);
		float px = local.x * _scaleX;
		float py = local.y * _scaleY;
		return new Vector2(_x + px * cos + py * sin, _y - px * sin + py * cos);
	}

	/// <summary>A point in the container's space, in this node's space.</summary>
	private Vector2 ContainerToLocal(Vector2 point)
	{
		double radians = _rotation * Math.PI / 180.0;
		float cos = (float)Math.Cos(radians);
		float sin = (float)Math.Sin(radians);
		float dx = point.x - _x;
		float dy = point.y - _y;
		return new Vector2((dx * cos - dy * sin) / _scaleX, (dx * sin + dy * cos) / _scaleY);
	}

	/// <summary>Global space is the space the stage sits in: points from the stage origin on the screen.</summary>
	private Vector2 LocalToGlobal(Vector2 local)
	{
		Vector2 point = local;
		for (FNode node = this; node != null; node = node._container)
		{
			point = node.LocalToContainer(point);
		}
		return point;
	}

	private Vector2 GlobalToLocal(Vector2 global)
	{
		List<FNode> chain = new List<FNode>();
		for (FNode node = this; node != null; node = node._container)
		{
			chain.Add(node);
		}
		Vector2 point = global;
		for (int i = chain.Count - 1; i >= 0; i--)
		{
			point = chain[i].ContainerToLocal(point);
		}
		return point;
	}

	/// <summary>Screen pixels from the bottom-left (as Input.mousePosition) to this node's space.</summary>
	public Vector2 ScreenToLocal(Vector2 screenVector)
	{
		return GlobalToLocal(ScreenToGlobal(screenVector));
	}

	public Vector2 LocalToScreen(Vector2 localVector)
	{
		Vector2 global = LocalToGlobal(localVector);
		return new Vector2((global.x + Futile.screen.originX * Futile.screen.width) * Futile.displayScale,
			(global.y + Futile.screen.originY * Futile.screen.height) * Futile.displayScale);
	}

	private static Vector2 ScreenToGlobal(Vector2 screenVector)
	{
		return new Vector2(screenVector.x / Futile.displayScale - Futile.screen.originX * Futile.screen.width,
			screenVector.y / Futile.displayScale - Futile.screen.originY * Futile.screen.height);
	}

	/// <summary>A point in this node's space, in otherNode's space.</summary>
	public Vector2 LocalToOther(Vector2 localVector, FNode otherNode)
	{
		return otherNode.GlobalToLocal(LocalToGlobal(localVector));
	}

	/// <summary>A point in otherNode's space, in this node's space.</summary>
	public Vector2 OtherToLocal(FNode otherNode, Vector2 otherVector)
	{
		return GlobalToLocal(otherNode.LocalToGlobal(otherVector));
	}

	/// <summary>The mouse (Input.mousePosition) in this node's space.</summary>
	public Vector2 GetLocalMousePosition()
	{
		Vector3 mouse = Input.mousePosition;
		return ScreenToLocal(new Vector2(mouse.x, mouse.y));
	}

	// ---- the game's colour names (DawnBringer 32 palette) ----

	public string DBblack() { return "#000000"; }
	public string DBnavy() { return "#3f3f74"; }
	public string DBbrown() { return "#663931"; }
	public string DBpurple() { return "#76428a"; }
	public string DBred() { return "#ac3232"; }
	public string DBpink() { return "#d77bba"; }
	public string DByellow() { return "#fbf236"; }
	public string DBlime() { return "#99e550"; }
	public string DBgreen() { return "#6abe30"; }
	public string DBblue() { return "#5b6ee1"; }
	public string DBcyan() { return "#5fcde4"; }
	public string DBdarkgrey() { return "#595652"; }
	public string DBmedgrey() { return "#847e87"; }
	public string DBlightgrey() { return "#9badb7"; }
	public string DBwhite() { return "#ffffff"; }

	/// <summary>"#rrggbb" or "rrggbb" (an optional "aa" after it) to an opaque colour.</summary>
	public Color HexToColor(string hex)
	{
		string digits = hex.StartsWith("#") ? hex.Substring(1) : hex;
		float r = Convert.ToInt32(digits.Substring(0, 2), 16) / 255f;
		float g = Convert.ToInt32(digits.Substring(2, 2), 16) / 255f;
		float b = Convert.ToInt32(digits.Substring(4, 2), 16) / 255f;
		float a = digits.Length >= 8 ? Convert.ToInt32(digits.Substring(6, 2), 16) / 255f : 1f;
		return new Color(r, g, b, a);
	}
}
