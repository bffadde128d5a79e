/*
 * A background layer that either tracks the player's progress across the map, scrolls at a fixed
 * speed, or acts as a rain emitter that spawns and culls small sprites. The constructor picks the
 * mode, and initilize must run before any update to create the sprite and set the start position.
 * ParallaxManager then calls scroll, moveWithPlayer or stickToBottom each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ParallaxNode : FContainer
{
	private FSprite sprite;

	public float width;

	public float height;

	public bool needsAdditive;

	private string loadString;

	public float movespeed;

	public bool offScreen;

	public bool blink;

	public float blinkSpeed;

	private bool blinkDown;

	public bool sticksToBottom;

	/// <summary>
	/// Index of the layer this one re-attaches to when it scrolls off; the default 99 wraps to 0.
	/// </summary>
	public int followIndex = 99;

	public bool scrolls;

	public bool movesWithPlayer;

	public bool isForeground;

	public bool isRain;

	public List<FSprite> sprites;

	private float startingX;

	/// <summary>
	/// Start y for normal layers. For rain it is the spawn line, which is used as an x when rainx
	/// is set.
	/// </summary>
	public float startY;

	private float maxTime;

	private float minTime;

	/// <summary>
	/// Time left until the next raindrop spawns.
	/// </summary>
	private float counter;

	public float xscroll;

	public bool rainx;

	/// <summary>
	/// movesWPlayer takes priority over scrollz, and scrollsleft negates the speed. Width and
	/// height stay at screen size until initilize measures the sprite.
	/// </summary>
	public ParallaxNode(string spriteElementTouse, bool movesWPlayer, bool scrollz, bool scrollsleft, float scrollspeed, float layerAlpha, bool bottomSticks = false, float startingSpot = 0f)
	{
		this.sticksToBottom = bottomSticks;
		this.loadString = spriteElementTouse;
		this.width = Futile.screen.width;
		this.height = Futile.screen.height;
		if (movesWPlayer)
		{
			this.setMovesWithPlayer();
		}
		else if (scrollz)
		{
			this.scrolls = scrollz;
			if (scrollsleft)
			{
				this.movespeed = scrollspeed * -1f;
			}
			else
			{
				this.movespeed = scrollspeed;
			}
		}
		this.alpha = layerAlpha;
		this.startingX = startingSpot;
	}

	/// <summary>
	/// Needs the sprite that initilize creates; rain layers never get one.
	/// </summary>
	public void ApplyShader(FShader shader)
	{
		this.sprite.shader = shader;
	}

	public void setAsBlink(float spd)
	{
		this.blink = true;
		this.blinkSpeed = spd;
	}

	public void setAsRain(float max, float min, float startingY)
	{
		this.isRain = true;
		this.maxTime = max;
		this.minTime = min;
		this.startY = startingY;
		this.blinkDown = true;
	}

	/// <summary>
	/// Repeat calls keep the existing sprite but reset the position. Rain layers keep screen size
	/// and get a fresh drop list.
	/// </summary>
	public void initilize()
	{
		if (this.sprite == null && !this.isRain)
		{
			this.sprite = new FSprite(this.loadString);
			if (this.needsAdditive)
			{
				this.sprite.shader = FShader.Additive;
			}
			this.AddChild(this.sprite);
			this.width = this.sprite.width;
			this.height = this.sprite.height;
		}
		if (this.isRain)
		{
			this.width = Futile.screen.width;
			this.height = Futile.screen.height;
			this.sprites = new List<FSprite>();
		}
		else
		{
			this.y = this.startY;
		}
		this.x = this.startingX;
	}

	public void scroll()
	{
		if (this.blink)
		{
			// Alpha bounces between 0 and 1 at blinkSpeed per second.
			if (this.blinkDown)
			{
				this.alpha -= this.blinkSpeed * SettingsManager.modspeed * Time.deltaTime;
				if ((double)this.alpha <= 0.0)
				{
					this.blinkDown = false;
				}
			}
			else
			{
				this.alpha += this.blinkSpeed * SettingsManager.modspeed * Time.deltaTime;
				if ((double)this.alpha >= 1.0)
				{
					this.blinkDown = true;
				}
			}
		}
		if (!this.isRain)
		{
			this.x += this.movespeed * SettingsManager.modspeed * Time.deltaTime;
			// The layer is off screen once its right edge passes the screen's left edge; with
			// halfWidth 640 and width 1000, that is x <= -1140.
			if ((double)this.x <= -(double)Futile.screen.halfWidth - this.width / 2.0)
			{
				this.offScreen = true;
			}
		}
		else if (this.sprites != null)
		{
			if (this.counter > 0f)
			{
				this.counter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				// The next spawn delay is random between minTime and maxTime. The variant is 1..5
				// and is appended to the sprite name.
				this.counter = UnityEngine.Random.Range(this.minTime, this.maxTime);
				int variant = UnityEngine.Random.Range(0, 5);
				variant++;
				if (variant > 5)
				{
					variant = 5;
				}
				FSprite fSprite = new FSprite(this.loadString + variant);
				if (this.rainx)
				{
					// Sideways rain spawns at a random height on the line x = startY, shifted left
					// by half the drop's width.
					fSprite.y = UnityEngine.Random.Range(-Futile.screen.height / 2f, Futile.screen.height / 2f);
					fSprite.x = this.startY - fSprite.width / 2f;
				}
				else
				{
					fSprite.y = this.startY + fSprite.height / 2f;
					fSprite.x = UnityEngine.Random.Range(-this.width / 2f, this.width / 2f);
				}
				this.AddChild(fSprite);
				this.sprites.Add(fSprite);
			}
			List<FSprite> list = null;
			foreach (FSprite current in this.sprites)
			{
				// Drops fall by movespeed and drift sideways by xscroll.
				current.y -= this.movespeed * SettingsManager.modspeed * Time.deltaTime;
				current.x += this.xscroll * SettingsManager.modspeed * Time.deltaTime;
				if (this.rainx)
				{
					// The horizontal bounds use width.
					if (current.x < -this.width / 2f || current.x > this.width / 2f + current.width)
					{
						if (list == null)
						{
							list = new List<FSprite>();
						}
						list.Add(current);
					}
				}
				else if (current.y < -this.height / 2f || current.y > this.height / 2f + current.height)
				{
					if (list == null)
					{
						list = new List<FSprite>();
					}
					list.Add(current);
				}
			}
			// Removal waits until after the foreach, because changing a List while enumerating it
			// throws.
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					list[i].RemoveFromContainer();
					this.sprites.Remove(list[i]);
				}
				list.Clear();
			}
		}
	}

	public void stickToBottom(TMXMap map)
	{
		// Places the layer's centre a quarter of its height above the map's y.
		this.y = map.y + this.height / 4f;
	}

	/// <summary>
	/// Maps the player's share of the map width onto the part of the sprite wider than the screen.
	/// With halfWidth 640 and sprite width 2280, the start is 500 and each percent is 10 pixels. On
	/// a 4000-wide map, a player at x 2000 is at 50%, so x becomes 0; at 4000, x becomes -500,
	/// putting the sprite's right edge at the screen's right edge.
	/// </summary>
	public void moveWithPlayer(Vector2 player, float mapwidth)
	{
		float leftAlignedX = -Futile.screen.halfWidth + this.sprite.width / 2f;
		float newX = leftAlignedX;
		float pixelsPerPercent = (this.sprite.width - Futile.screen.width) / 100f;
		float mapUnitsPerPercent = mapwidth / 100f;
		float playerPercent = player.x / mapUnitsPerPercent;
		newX -= playerPercent * pixelsPerPercent;
		// Clamps so the sprite's left edge never moves right of the screen's left edge, for
		// example when player.x is negative.
		if (newX > -Futile.screen.halfWidth + this.sprite.width / 2f)
		{
			newX = -Futile.screen.halfWidth + this.sprite.width / 2f;
		}
		if (this.x != newX)
		{
			this.x = newX;
		}
	}

	/// <summary>
	/// Turns off scrolling so that only the player's position moves this layer.
	/// </summary>
	public void setMovesWithPlayer()
	{
		this.scrolls = false;
		this.movespeed = 0f;
		this.movesWithPlayer = true;
	}
}
