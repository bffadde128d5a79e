using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a row of SELoption entries, deduplicated by hoverInfo, and lays them out beneath an owner
/// object.
/// </summary>
public class SelectedOptions : FContainer
{
	public SelectedOptions()
	{
		this.isVisible = false;
		this.Options = new List<SELoption>();
	}

	public List<SELoption> getAllOptions()
	{
		return this.Options;
	}

	public void addOption(SELoption option)
	{
		foreach (SELoption SELoption in this.Options)
		{
			if (SELoption.hoverSprite.hoverInfo == option.hoverSprite.hoverInfo)
			{
				return;
			}
		}
		this.Options.Add(option);
	}

	public void clearOptions()
	{
		foreach (SELoption SELoption in this.Options)
		{
			SELoption.RemoveFromContainer();
		}
		this.Options.Clear();
		this.isVisible = false;
	}

	public void hide()
	{
		this.RemoveAllChildren();
		this.isVisible = false;
	}

	/// <summary>
	/// Reparents this container 16 units below the owner's bottom edge; with no options nothing
	/// happens. Options are laid out in a row starting at x = -count*4, e.g. 4 options start at -16.
	/// </summary>
	public void displayOption(CRobject optionsOwner)
	{
		if (this.Options.Count > 0)
		{
			this.RemoveFromContainer();
			this.y = -(optionsOwner.height / 2f) - 16f;
			optionsOwner.AddChild(this);
			this.sortZ = 5f;
			int count = this.Options.Count;
			float num = (float)(-(float)(count * 16 / 4));
			foreach (SELoption SELoption in this.Options)
			{
				SELoption.x = num;
				num += SELoption.width;
				this.AddChild(SELoption);
			}
		}
	}

	/// <summary>
	/// Active only while the first option is still attached to a container.
	/// </summary>
	public bool active()
	{
		return this.Options.Count > 0 && this.Options[0].container != null;
	}

	private List<SELoption> Options;
}
