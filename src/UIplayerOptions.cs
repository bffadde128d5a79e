/*
 * Builds the player options bar, picking the planet or ship background from
 * CrewmenManager.onPlanet, and lines the given options up left to right inside it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIplayerOptions : CRobject
{
    private int boarder = 8;
    public string id = string.Empty;

    public UIplayerOptions(List<SELoption> options )
    {
        if (CrewmenManager.onPlanet)
        {
            setSprite("playeroptions");
        }
        else
        {
            setSprite("playeroptionsS");
        }

        if (options != null && options.Count > 0)
        {
            int count = options.Count;
            // Options start one border in from the left edge, and each centre is placed the
            // previous option's width plus one unit further right. With width 100, border 8 and
            // 20-wide options, x runs -32, -11, 10.
            float firstOption = -(width / 2) + boarder + options[0].width / 2;
            for (int i = 0; i < options.Count; i++)
            {
                options[i].RemoveFromContainer();
                options[i].x = firstOption;
                options[i].y = 5;
                firstOption += options[i].width + 1;
                AddChild(options[i]);
            }
        }
    }
}
