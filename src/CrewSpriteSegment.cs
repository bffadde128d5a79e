/*
 * Holds one crew body part's animation frames and switches its displayed atlas element to match a
 * pose. Still poses are skipped when the element is already shown. Animations take a
 * caller-supplied frame index into the matching array. The flags, armor values and colour name are
 * stored alongside for other code to read.
 */
using UnityEngine;


public class CrewSpriteSegment: CRobject
{
	public FAtlasElement stand;

	public FAtlasElement standturned;

	public FAtlasElement jump;

	public FAtlasElement[] run;

	public FAtlasElement shootgun;

	public FAtlasElement shootrifle;

	public FAtlasElement[] shootrunrifle;

	public FAtlasElement[] shootrungun;

	public FAtlasElement[] use;

	public FAtlasElement[] climb;

	public FAtlasElement[] punch;

	public FAtlasElement[] dead;

	public bool isEquipped;

	public bool isTorso;

	public bool isLegs;

	public bool isHead;

	public int armorValue;

	public int armorValueOrig;

	public bool isArmor;

	public string colorName;

	

	public CrewSpriteSegment()
	{
		// Sets a default element until the frame fields are filled in.
		this.setSprite("human_hair_brown_stand");
	}

	public void standing()
	{
		// Skips both the set and the Redraw when this frame is already shown.
		bool flag = this.getElement() != this.stand;
		if (flag)
		{
			this.setElement(this.stand);
			this.Redraw(false, false);
		}
	}

	public void standingturned()
	{
		// Unlike the other poses, this one does not call Redraw.
		this.setElement(this.standturned);
	}

	public void jumping()
	{
		this.setElement(this.jump);
		this.Redraw(false, false);
	}

	public void shootagun()
	{
		bool flag = this.getElement() != this.shootgun;
		if (flag)
		{
			this.setElement(this.shootgun);
			this.Redraw(false, false);
		}
	}

	public void shootarifle()
	{
		bool flag = this.getElement() != this.shootrifle;
		if (flag)
		{
			this.setElement(this.shootrifle);
			this.Redraw(false, false);
		}
	}

	public void runanim(int frameIndex)
	{
		// The frame index is not bounds-checked here, as in the other unguarded animations.
		this.setElement(this.run[frameIndex]);
		this.Redraw(false, false);
	}

	public void punchanim(int frameIndex)
	{
		// A null punch array, or an index past its end, leaves the current element unchanged.
		bool flag = this.punch != null && frameIndex < this.punch.Length;
		if (flag)
		{
			this.setElement(this.punch[frameIndex]);
			this.Redraw(false, false);
		}
	}

	public void useanim(int frameIndex)
	{
		this.setElement(this.use[frameIndex]);
		this.Redraw(false, false);
	}

	public void climbanim(int frameIndex)
	{
		// The last climb frame is never set. With 4 frames, indices 0–2 apply, and index 3 keeps
		// frame 2 but still redraws.
		bool flag = frameIndex < this.climb.Length - 1;
		if (flag)
		{
			this.setElement(this.climb[frameIndex]);
		}
		this.Redraw(false, false);
	}

	public void deadanim(int frameIndex)
	{
		this.setElement(this.dead[frameIndex]);
		this.Redraw(false, false);
	}

	public void shootrifleandrunanim(int frameIndex)
	{
		this.setElement(this.shootrunrifle[frameIndex]);
		this.Redraw(false, false);
	}

	public void shootgunandrunanim(int frameIndex)
	{
		this.setElement(this.shootrungun[frameIndex]);
		this.Redraw(false, false);
	}
}
