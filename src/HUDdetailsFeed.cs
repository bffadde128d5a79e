/*
 * Shows queued HUD alert strings in a text box on the mission-screen sprite. Each update takes at
 * most one pending string and either shows it or discards it while PlanetUI.tempHideAlerts counts
 * down.
 */
using UnityEngine;

public class HUDdetails : MUIobject {
    CRTextBox textBox;

	public HUDdetails()
	{
        setSprite("missionScreen");
        textBox = new CRTextBox(4, 4, 27, 0.1f, FLabelAlignment.Left, false);
        textBox.top = 12.5f;
        textBox.middle = -(width / 2) + 23;
        AddChild(textBox);
	}

    public void update()
    {
        textBox.update();

        if(TextAlertManager.hasAPlatHudString()) {

            if(PlanetUI.tempHideAlerts <= 0) {
                textBox.AddMessageToBottom(TextAlertManager.takeHUDDetailString());
                // Once a message is shown, a pending hideAlertAmount moves into tempHideAlerts, so
                // that many later strings are dropped, one per update.
                if(PlanetUI.hideAlertAmount > 0) {
                    PlanetUI.tempHideAlerts = PlanetUI.hideAlertAmount;
                    PlanetUI.hideAlertAmount = 0;
                }

            } else {
                // The string is still taken so the queue drains while alerts are hidden.
                TextAlertManager.takeHUDDetailString();
                PlanetUI.tempHideAlerts--;
                if(PlanetUI.tempHideAlerts < 0)
                    PlanetUI.tempHideAlerts = 0;
            }

        }
    }

}
