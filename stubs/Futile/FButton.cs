// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// a button: a container holding a sprite of its up element (its down element while held). While on the stage it is registered with Futile,
// whose Update gives it the left mouse button as a touch: pressing over its sprite fires SignalPress and
// shows the down element; releasing (only after a press on it) shows the up element again and fires
// SignalRelease when the mouse is still over it.
using System;
using UnityEngine;

public class FButton : FContainer
{
	public delegate void ButtonSignalDelegate(FButton button);

	public event ButtonSignalDelegate SignalPress;
	public event ButtonSignalDelegate SignalRelease;

	protected FSprite _sprite;
	protected FAtlasElement _upElement;
	protected FAtlasElement _downElement;
	protected FAtlasElement _overElement;
	protected Color _upColor = Color.white;
	protected Color _downColor = Color.white;
	// Until SetColors is called the button leaves its sprite's colour to the game.
	protected bool _useColors;
	protected bool _isPressed;

	public FButton(string upElementName, string downElementName) : base()
	{
		_upElement = Futile.atlasManager.GetElementWithName(upElementName);
		_downElement = Futile.atlasManager.GetElementWithName(downElementName);
		_sprite = new FSprite(_upElement);
		AddChild(_sprite);
	}

	public FSprite sprite { get { return _sprite; } }

	public void SetElements(string upElementName, string downElementName, string overElementName)
	{
		_upElement = Futile.atlasManager.GetElementWithName(upElementName);
		_downElement = Futile.atlasManager.GetElementWithName(downElementName);
		_overElement = overElementName != null ? Futile.atlasManager.GetElementWithName(overElementName) : null;
		_sprite.element = _isPressed ? _downElement : _upElement;
	}

	/// <summary>The sprite's colour when up and when held down.</summary>
	public void SetColors(Color upColor, Color downColor)
	{
		_useColors = true;
		_upColor = upColor;
		_downColor = downColor;
		_sprite.color = _isPressed ? _downColor : _upColor;
	}

	public override void HandleAddedToStage()
	{
		base.HandleAddedToStage();
		Futile.instance.AddButton(this);
	}

	public override void HandleRemovedFromStage()
	{
		base.HandleRemovedFromStage();
		Futile.instance.RemoveButton(this);
		_isPressed = false;
		_sprite.element = _upElement;
		if (_useColors) _sprite.color = _upColor;
	}

	/// <summary>The sprite's rect in the button's space, as the sprite stands in it.</summary>
	internal Rect boundsRect
	{
		get
		{
			Rect r = _sprite.textureRect;
			float x0 = _sprite.x + r.xMin * _sprite.scaleX;
			float x1 = _sprite.x + r.xMax * _sprite.scaleX;
			float y0 = _sprite.y + r.yMin * _sprite.scaleY;
			float y1 = _sprite.y + r.yMax * _sprite.scaleY;
			return new Rect(Math.Min(x0, x1), Math.Min(y0, y1), Math.Abs(x1 - x0), Math.Abs(y1 - y0));
		}
	}

	/// <summary>The sprite's rect in the container's space (the game's hit box for the button, as its own nodes have).</summary>
	public Rect boundingBox()
	{
		Rect r = boundsRect;
		float x0 = _x + r.xMin * _scaleX;
		float x1 = _x + r.xMax * _scaleX;
		float y0 = _y + r.yMin * _scaleY;
		float y1 = _y + r.yMax * _scaleY;
		return new Rect(Math.Min(x0, x1), Math.Min(y0, y1), Math.Abs(x1 - x0), Math.Abs(y1 - y0));
	}

	internal bool ContainsScreenPoint(Vector2 screenPoint)
	{
		return boundsRect.Contains(ScreenToLocal(screenPoint));
	}

	/// <summary>A mouse press that landed on this button (which then takes the release).</summary>
	internal void HandlePress()
	{
		_isPressed = true;
		_sprite.element = _downElement;
		if (_useColors) _sprite.color = _downColor;
		if (SignalPress != null) SignalPress(this);
	}

	internal void HandleRelease(Vector2 screenPoint)
	{
		_isPressed = false;
		_sprite.element = _upElement;
		if (_useColors) _sprite.color = _upColor;
		if (ContainsScreenPoint(screenPoint) && SignalRelease != null) SignalRelease(this);
	}
}
