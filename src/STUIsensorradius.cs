/*
 * Draws a ring at the sensor range and animates it as a pulse that grows from the centre while
 * fading in, then restarts from nothing.
 */
using UnityEngine;

public class STUIsensorradius:CRobject
{
    private FContainer sensor;
    private FDrawingSprite _draw;
    private float sensorstrength;

    public STUIsensorradius()
    {
        sortZ = 5;
        sensor = new FContainer();
        AddChild(sensor);

        _draw = new FDrawingSprite("humanship59");
        sensor.AddChild(_draw);
        _draw.sortZ = 10;

        _draw.SetLineThickness(1);
        _draw.SetLineColor(new Color(1,0,1,.5f));
        _draw.SetLineJointStyle (FTDrawingJointStyle.ROUND );
        _draw.ClearBorders();

        // Draws 16 points around the circle at the sensor range; the update call below replaces
        // this drawing straight away.
        _draw.MoveTo(StatsAndModiferManager.sensorRange(), 0);
        for (int q = 1; q < 16; q++)
        {
            float rad = -6.2831855f * q / 16;
            _draw.LineTo(Mathf.Cos(rad) * StatsAndModiferManager.sensorRange(), Mathf.Sin(rad) * StatsAndModiferManager.sensorRange());
        }
        _draw.Loop();

        update();
    }

    public void update()
    {
        // The ring is rebuilt on every call unless the stored strength equals 32, so it follows
        // any change in sensorRange.
        if (sensorstrength != 32)
        {
            sensorstrength = StatsAndModiferManager.sensorRange();
            width = sensorstrength;
            height = sensorstrength;

            _draw.RemoveFromContainer();
            _draw = null;
            _draw = new FDrawingSprite("humanship59");
            sensor.AddChild(_draw);
            _draw.sortZ = 10;

            _draw.SetLineThickness(2);
            _draw.SetLineColor(HexToColor(DBgreen()));
            _draw.SetLineJointStyle(FTDrawingJointStyle.ROUND);
            _draw.ClearBorders();

            _draw.MoveTo(StatsAndModiferManager.sensorRange(), 0);
            for (int q = 1; q < 32; q++)
            {
                // q runs to 31 with 16 steps per turn, so the path goes round the circle almost
                // twice.
                float rad = -6.2831855f * q / 16;
                Vector2 v = new Vector2(Mathf.Cos(rad) * StatsAndModiferManager.sensorRange(), Mathf.Sin(rad) * StatsAndModiferManager.sensorRange());
                _draw.LineTo(v.x,v.y);
            }
            _draw.Loop();
        }

        width = sensorstrength;

        // Scale and alpha grow by the same factor. When scale passes 1, after about 200 units of
        // modspeed times deltaTime, alpha has reached only about 0.6 before both reset to 0.
        sensor.scale += .005f * SettingsManager.modspeed * Time.deltaTime;
        if (sensor.scale > 1)
        {
            sensor.scale = 0;
            sensor.alpha = 0;
        }
        if (sensor.alpha < 1)
        {
            sensor.alpha += .003f * SettingsManager.modspeed * Time.deltaTime;
        }
    }

}
