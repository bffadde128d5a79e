/*
 * An animated level meter built from a column of eight chip sprites. The constructor stacks the
 * chips upward from -height/2 + 0.5, each one chip height plus 1 above the last. Update moves
 * currentIndex one step toward its argument minus one each time scaled time reaches 4. SetGraphics
 * then hides every chip whose index is at most currentIndex.
 */
using UnityEngine;

public class CHIPbar : FContainer
{
	public float width;
	public float height;
	private float counter;
	private int currentIndex;
	private CRobject[] chips;

	public CHIPbar(bool isWide)
	{
		chips = new CRobject[8];
		height = 33;
		float yy = -(height / 2) + 0.5f;
		for (int r = 0; r < 8; r++)
		{
			chips[r] = new CRobject();
			if (!isWide)
			{
				chips[r].setSprite("chipp");
			}
			else
			{
				chips[r].setSprite("chipw");
			}
			AddChild(chips[r]);
			chips[r].y = yy;
			yy += chips[r].height + 1;
			width = chips[r].width;
		}
	}

	public void Update(int i)
	{
		if (counter >= 4)
		{
			counter = 0;
			// Example: with currentIndex 0, Update(3) raises it to 1 and then to 2 on the next
			// tick, which hides chips 0 to 2.
			if (i - 1 > currentIndex)
			{
				currentIndex ++;
				SetGraphics();
			}
			else
			{
				if (i - 1 < currentIndex)
				{
					currentIndex --;
					SetGraphics();
				}
			}
		}
		counter += SettingsManager.modspeed * Time.deltaTime;
	}

	public void SetGraphics()
	{
		if (currentIndex > chips.Length)
		{
			currentIndex = chips.Length - 1;
		}
		if (currentIndex < -1)
		{
			currentIndex = -1;
		}
		for (int r = 0; r < chips.Length; r++)
		{
			if (r <= currentIndex)
			{
				chips[r].isVisible = false;
			}
			else
			{
				chips[r].isVisible = true;
			}
		}
	}
}
