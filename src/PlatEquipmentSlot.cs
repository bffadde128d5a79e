/*
 * A clickable chip for one player gun, showing its image and name label. setWeaponType must run
 * first: it generates the gun and calls setupType, which creates the image, atlas elements and
 * label that equip, deequip and firstEquip switch between the on and off sprite and white or gray
 * text.
 */
using UnityEngine;

public class PlatEquipmentSlot : FContainer {
	public FSprite chip = new FSprite("playerGunChip");
	//needs image and weapon range string
	public string imageString;
	public FSprite image;
	public FAtlasElement imagePos;
	public FAtlasElement imageNeg;
	public FLabel equipmentName;
	private int weaponType; //0 = ranged && 1 = melee
	public bool isEquipped;
	public PlayerGun slotsGun;

	public PlatEquipmentSlot()
	{
		
		AddChild(chip);
	}

	public void deequip()
	{
		equipmentName.color = Color.gray;
		image.element = imageNeg;
	}

	public void equip()
	{
		FSoundManager.PlaySound("platweaponselect", 0.3f);
		equipmentName.color = Color.white;
		image.element = imagePos;
	}

	public void firstEquip()
	{
		equipmentName.color = Color.white;
		image.element = imagePos;
	}

	//set up the image and name label from the slot's gun
	public void setupType()
	{
		imageString = slotsGun.onSprite;
		// The image starts on the off sprite, matching the gray label set by setWeaponType.
		image = new FSprite(slotsGun.offSprite);

		imagePos = Futile.atlasManager.GetElementWithName(slotsGun.onSprite);
		imageNeg = Futile.atlasManager.GetElementWithName(slotsGun.offSprite);

		equipmentName = new FLabel("emulogic", slotsGun.name);
		equipmentName.scale = 0.5f;
		equipmentName.alignment = FLabelAlignment.Left;
		// Places the image 2 units in from the chip's left edge and the label 10 units right of
		// the image.
		image.x = -(this.chip.width/2) + this.image.width/2 + 2;
		equipmentName.x = this.image.x + (image.width/2) + 10;
		AddChild(equipmentName);
	}

	public void setWeaponType(int type)
	{
		weaponType = type;
		slotsGun = MasterItemGenerator.generatePlayerGunByInt(type.ToString());
		setupType();
		this.equipmentName.color = Color.gray;
		AddChild(image);
	}

	public Rect clickBox()
	{
		// Hit rect starting at the chip's bottom-left corner in the parent's coordinates.
		Rect rect = new Rect(this.x - this.chip.width/2, this.y - this.chip.height/2, this.chip.width, this.chip.height);
		return rect;
	}

}
