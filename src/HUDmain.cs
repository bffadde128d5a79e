/*
 * This root HUD container builds the crew panel, the details panel, the gun panel, a pause control
 * and a fast-forward control. The four panels start just beyond a screen edge, each with an endPos
 * inside the screen. updateDetails calls unfold on all four until each reports unfolded. Only
 * after that boot-up does update feed the crewman to the crew panel and relay its take-off and
 * inventory requests into pleasePod and pleaseInv. The class also answers mouse-over tests and
 * manages one player-options popup.
 */
using System;
using UnityEngine;

public class HUDmain : FContainer
{
	public HUDmain()
	{
		this.health = new HUDhp();
		this.health.endPos.x = -Futile.screen.halfWidth + this.health.width / 2f;
		this.health.endPos.y = Futile.screen.halfHeight - this.health.height / 2f;
		this.health.x = this.health.endPos.x;
		// The crew panel starts above the top edge; its endPos puts it flush with the top-left
		// corner.
		this.health.y = Futile.screen.halfHeight + this.health.height / 2f;
		base.AddChild(this.health);
		this.details = new HUDdetails();
		this.details.endPos.y = Futile.screen.halfHeight - this.details.height / 2f;
		this.details.endPos.x = Futile.screen.halfWidth - this.details.width / 2f;
		this.details.y = Futile.screen.halfHeight + this.details.height / 2f;
		this.details.x = this.details.endPos.x;
		base.AddChild(this.details);
		this.gun = new HUDgun();
		this.gun.endPos.x = -Futile.screen.halfWidth + this.gun.width / 2f;
		// The gun panel's endPos sits directly under the crew panel's endPos.
		this.gun.endPos.y = this.health.endPos.y - this.health.height / 2f - this.gun.height / 2f;
		this.gun.x = this.gun.endPos.x;
		this.gun.y = Futile.screen.halfHeight + this.gun.height;
		base.AddChild(this.gun);
		this.pause = new MUIpause();
		this.pause.endPos.x = Futile.screen.halfWidth - this.pause.width / 2f;
		this.pause.endPos.y = -Futile.screen.halfHeight + this.pause.height / 2f;
		this.pause.x = this.pause.endPos.x;
		// The pause control starts below the bottom edge and ends flush with the bottom-right
		// corner.
		this.pause.y = -Futile.screen.halfHeight - this.pause.height / 2f;
		base.AddChild(this.pause);
		PUFastForward pufastForward = new PUFastForward();
		// The fast-forward control is placed from the pause control's starting position, 2 units
		// to its left, and gets no endPos here.
		pufastForward.x = this.pause.x - this.pause.width / 2f - pufastForward.width / 2f - 2f;
		pufastForward.y = this.pause.y + this.pause.height / 2f + 6f;
		base.AddChild(pufastForward);
	}

	public void UpdateSelections()
	{
		this.health.UpdateSelections();
	}

	public HUDhp GetHudeHealth()
	{
		return this.health;
	}

	public bool isMainBeingHovered()
	{
		Vector2 localMousePosition = base.GetLocalMousePosition();
		if (this.health.boundingBox().Contains(localMousePosition) || this.details.boundingBox().Contains(localMousePosition) || this.gun.boundingBox().Contains(localMousePosition) || this.pause.boundingBox().Contains(localMousePosition))
		{
			return true;
		}
		if (this.playeroptions != null && this.playeroptions.isVisible && this.playeroptions.boundingBox().Contains(localMousePosition))
		{
			return true;
		}
		// The fast-forward test uses the mouse position local to that control's own container.
		return PUFastForward.GetInstance() != null && PUFastForward.GetInstance().boundingBox().Contains(PUFastForward.GetInstance().container.GetLocalMousePosition());
	}

	public void clearStatsDisplay()
	{
		this.health.clearStats();
		this.gun.clearStats();
	}

	public bool clickingMain()
	{
		Vector2 localMousePosition = base.GetLocalMousePosition();
		// Same as isMainBeingHovered, but without the pause control and the options popup.
		if (this.health.boundingBox().Contains(localMousePosition) || this.details.boundingBox().Contains(localMousePosition) || this.gun.boundingBox().Contains(localMousePosition))
		{
			return true;
		}
		return PUFastForward.GetInstance() != null && PUFastForward.GetInstance().boundingBox().Contains(PUFastForward.GetInstance().container.GetLocalMousePosition());
	}

	/// <summary>
	/// This relays requests without waiting for boot-up. This object never clears its own pleasePod
	/// and pleaseInv.
	/// </summary>
	public void updateButtons()
	{
		if (this.health.pleasePod)
		{
			this.pleasePod = true;
			this.health.pleasePod = false;
		}
		if (this.health.pleaseINv)
		{
			this.pleaseInv = true;
			this.health.pleaseINv = false;
		}
	}

	public void updateDetails()
	{
		this.details.update();
		if (!this.bootUp)
		{
			this.gun.unfold();
			this.health.unfold();
			this.pause.unfold();
			this.details.unfold();
			if (this.gun.unfolded && this.health.unfolded && this.pause.unfolded && this.details.unfolded)
			{
				this.bootUp = true;
			}
		}
	}

	public bool showingOptions()
	{
		// True only while a popup exists and is attached to a container.
		return this.playeroptions != null && this.playeroptions.container != null;
	}

	public void displayOption(Crewmen c)
	{
		if (this.playeroptions != null)
		{
			this.playeroptions.RemoveAllChildren();
			this.playeroptions.RemoveFromContainer();
		}
		// Any previous popup is emptied and detached first, so at most one exists. The new one
		// sits right-aligned just under the details panel, behind this container's other children.
		this.playeroptions = new UIplayerOptions(c.getoptions());
		this.playeroptions.x = Futile.screen.halfWidth - this.playeroptions.width / 2f;
		this.playeroptions.y = this.details.y - this.details.height / 2f - this.playeroptions.height / 2f + 1f;
		base.AddChild(this.playeroptions);
		this.playeroptions.MoveToBack();
	}

	public void clearOptions()
	{
		if (this.playeroptions != null)
		{
			this.playeroptions.RemoveAllChildren();
			this.playeroptions.RemoveFromContainer();
			this.playeroptions = null;
		}
	}

	public void HoverCheck()
	{
		this.pause.Update();
		// Unlike the mouse-over tests, this does not check GetInstance for null, so the
		// fast-forward control must exist.
		HoverInfoManager.checkIfHovering(PUFastForward.GetInstance().hover);
		if (this.health.boundingBox().Contains(base.GetLocalMousePosition()))
		{
			this.health.HandleHover();
			this.health.hovercheck();
		}
	}

	public void update(Crewmen player)
	{
		// The gun panel updates on every call; the crew panel waits until boot-up is done.
		this.gun.updateStats(player);
		if (this.bootUp)
		{
			this.health.updateStats(player);
			if (!this.hasPLayerData)
			{
				this.hasPLayerData = true;
			}
			if (this.health.pleasePod)
			{
				this.pleasePod = true;
				this.health.pleasePod = false;
			}
			if (this.health.pleaseINv)
			{
				this.pleaseInv = true;
				this.health.pleaseINv = false;
			}
			// player must not be null once a popup exists. The popup closes when the crewman has
			// no options left.
			if (this.playeroptions != null && player.getoptions().Count <= 0)
			{
				this.clearOptions();
			}
		}
	}

	private HUDhp health;

	private HUDdetails details;

	private HUDgun gun;

	private UIplayerOptions playeroptions;

	private MUIpause pause;

	public bool pleasePod;

	public bool pleaseInv;

	public bool hasPLayerData;

	private bool bootUp;
}
