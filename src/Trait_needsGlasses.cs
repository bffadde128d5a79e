/// <summary>
/// Subtracts 0.25 from summed accuracy; together with Technically Blind's -3 the total is -3.25.
/// </summary>
public class Trait_needsGlasses : Trait 
{
	public Trait_needsGlasses()
	{
		name = "Needs Glasses";
		modifier = -.25f;
		description = "You'd think there would be better eye care in space. Slightly worse accuracy when firing a gun.";
		improvesWeaponAccuracy = true;
		saveString = "needsglasses";
	}
}
