/*
 * Configures a two-handed assault rifle player gun from the quad atlas element "ar15", holding 60
 * bullets and carrying a list of three fire sounds.
 */
using System.Collections.Generic;

public class Ar15 : PlayerGun
{

    public Ar15() : base()
    {
        Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("ar15"), 1);
        power = 1;
        cooldownOrig = 2;
        isTwoHanded = true;
        sound = "handgun";
        sounds = new List<string> { };
        // Builds gun01_1 through gun01_3; i runs 0 to 2, hence the +1.
        for (int i = 0; i < 3; i++)
        {
            sounds.Add("gun01_" + (i + 1));
        }
        range = 300;
        ammoString = "bullet";
        currentAmmo = 60;
        maxAmmo = 60;
        speed = 18;
        name = "Assault Rifle";
        offSprite = "handgunOff";
        onSprite = "handgunOn";
        saveString = "gun_ar15";
        statusSprite = "status_ar15";
        accuracy = 10;
    }
}
