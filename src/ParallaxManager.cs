/*
 * Holds parallax layers in the order they were added, attaches them to a map container, and steps
 * each layer every frame. Scrolling layers chain through followIndex: a layer that leaves the
 * screen is placed just right of the layer it follows, which keeps the strip seamless.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ParallaxManager : FNode
{
	private List<ParallaxNode> p_layers;

	public ParallaxManager()
	{
		this.p_layers = new List<ParallaxNode>();
	}

	public void addNodeToManager(ParallaxNode node)
	{
		this.p_layers.Add(node);
	}

	public void loadAllNodes(FContainer map)
	{
		// Calling MoveToBack on each layer in turn leaves the first-added layer frontmost among
		// the backgrounds; foreground layers are then lifted to the front.
		foreach (ParallaxNode current in this.p_layers)
		{
			current.initilize();
			map.AddChild(current);
			current.MoveToBack();
			current.sortZ = 0f;
			if (current.isForeground)
			{
				current.MoveToFront();
			}
		}
	}

	public void updateAll(Vector2 player, TMXMap map)
	{
		if (!PUtrade.active() && !PUDialogue.active())
		{
			float mapWidth = map.mapWidth;
			foreach (ParallaxNode current in this.p_layers)
			{
				// followIndex wraps: the default 99 becomes 0, and a negative value becomes the
				// last index.
				if (current.followIndex >= this.p_layers.Count)
				{
					current.followIndex = 0;
				}
				else if (current.followIndex < 0)
				{
					current.followIndex = this.p_layers.Count - 1;
				}
				if (current.scrolls)
				{
					if (current.offScreen)
					{
						current.x = this.p_layers[current.followIndex].x + this.p_layers[current.followIndex].width / 2f + current.width / 2f;
						current.offScreen = false;
						// The break ends this frame's pass, so layers after the repositioned one
						// wait until the next call.
						break;
					}
					current.scroll();
				}
				if (current.movesWithPlayer)
				{
					current.moveWithPlayer(player, mapWidth);
				}
				if (current.sticksToBottom)
				{
					current.stickToBottom(map);
				}
			}
		}
	}
}
