/*
 * Represents a map region with a wipe-masked sprite, enemy lists for each level and a fade-in.
 * updateTerritoryByVector clips the sprite against a view centred on a point. GetEnemiesByLevel
 * picks a list using the global map level. hide followed by repeated display calls fades the
 * region in. InitilizeLIsts must run before GetEnemiesByLevel, or the lists are null.
 */
using System.Collections.Generic;
using UnityEngine;

public class Territory : FContainer
{
	public string race = string.Empty;

	private FWipeSprite sprite;

	public float height;

	public float width;

	public int encounterChance = 25;

	public bool isHuman;

	public bool isAnoa;

	public bool isKursha;

	public bool isKaidun;

	public bool isSuna;

	public bool isBashien;

	public bool minimized = true;

	public int mapLevel;

	public List<List<string>> availableEnemies;

	public List<List<string>> levelOneEnemies;

	public List<List<string>> levelTwoEnemies;

	public List<List<string>> levelThreeEnemies;

	public List<List<string>> levelFourEnemies;

	public List<List<string>> levelFiveEnemies;

	public List<string> playlist;

	public Territory()
	{
		availableEnemies = new List<List<string>>();
		playlist = new List<string>();
	}

	/// <summary>
	/// Sizes the territory from the sprite, so width and height stay zero until this is called.
	/// </summary>
	public void setSprite(string str)
	{
		sprite = new FWipeSprite(str);
		width = sprite.width;
		height = sprite.height;
		AddChild(sprite);
	}

	public void InitilizeLIsts()
	{
		levelOneEnemies = new List<List<string>>();
		levelTwoEnemies = new List<List<string>>();
		levelThreeEnemies = new List<List<string>>();
		levelFourEnemies = new List<List<string>>();
		levelFiveEnemies = new List<List<string>>();
	}

	public List<List<string>> GetEnemiesByLevel(int i)
	{
		// A requested level below the global map level is raised to it once that level reaches 3.
		// For example, asking for 2 at map level 4 returns levelFourEnemies, while at map level 2
		// it returns levelTwoEnemies.
		if (i < StatsAndModiferManager.getMapLevel() && StatsAndModiferManager.getMapLevel() >= 3)
		{
			i = StatsAndModiferManager.getMapLevel();
		}
		// Values of 1 or less map to level one, and anything above 5 maps to level five.
		if (i <= 1)
		{
			return levelOneEnemies;
		}
		if (i == 2)
		{
			return levelTwoEnemies;
		}
		if (i == 3)
		{
			return levelThreeEnemies;
		}
		if (i == 4)
		{
			return levelFourEnemies;
		}
		if (i == 5)
		{
			return levelFiveEnemies;
		}
		return levelFiveEnemies;
	}

	public float radius()
	{
		return width / 2f;
	}

	public bool isVectorWithinDistance(Vector2 v)
	{
		float distance = Vector2.Distance(new Vector2(x, y), v);
		if (distance <= width / 2f)
		{
			return true;
		}
		return false;
	}

	public void hide()
	{
		alpha = 0f;
		minimized = true;
	}

	public void updateTerritoryByVector(Vector2 v, STUIGrid map)
	{
		float distance = Vector2.Distance(v, GetPosition());
		// The territory is hidden once its centre is farther from the view point than the two
		// half-widths combined.
		if (distance > width / 2f + map.width / 2f)
		{
			isVisible = false;
		}
		else
		{
			isVisible = true;
		}
		// Every wipe is reset to 1 first, so clipping from an earlier position doesn't carry over.
		sprite.wipeLeftAmount = 1f;
		sprite.wipeRightAmount = 1f;
		sprite.wipeBottomAmount = 1f;
		sprite.wipeTopAmount = 1f;
		if (x <= v.x - map.width / 2f + width / 2f)
		{
			float overshoot = Mathf.Abs(v.x - map.width / 2f + width / 2f - x) + 1f;
			// remaining works out to 1 - overshoot / width. For example, width 100 and 19 units
			// past the edge give overshoot 20, which is 20 percent, so remaining is 0.8.
			float overshootPercent = overshoot / (width / 100f);
			float remaining = 1f - overshootPercent * 0.01f;
			sprite.wipeLeftAmount = 1f;
			if (remaining > 0f)
			{
				sprite.wipeRightAmount = remaining;
			}
			else
			{
				sprite.wipeTopAmount = 0f;
			}
		}
		else if (x > v.x + map.width / 2f - width / 2f)
		{
			float overshoot = Mathf.Abs(v.x + map.width / 2f - width / 2f - x) + 1f;
			float overshootPercent = overshoot / (width / 100f);
			float remaining = 1f - overshootPercent * 0.01f;
			if (remaining > 0f)
			{
				sprite.wipeLeftAmount = remaining;
			}
			else
			{
				sprite.wipeTopAmount = 0f;
			}
		}
		if (y <= v.y - map.height / 2f + height / 2f)
		{
			float overshoot = Mathf.Abs(v.y - map.height / 2f + height / 2f - y) + 1f;
			float overshootPercent = overshoot / (height / 100f);
			float remaining = 1f - overshootPercent * 0.01f;
			if (remaining > 0f)
			{
				sprite.wipeTopAmount = remaining;
			}
			else
			{
				sprite.wipeTopAmount = 0f;
			}
		}
		float viewTop = v.y + map.height / 2f;
		// This fires when the top edge reaches the view top, and any remaining value outside the
		// open range 0 to 1 sets the bottom wipe to 0.
		if (y + height / 2f >= viewTop)
		{
			float overshoot = Mathf.Abs(v.y + map.height / 2f - height / 2f - y) + 1f;
			float overshootPercent = overshoot / (height / 100f);
			float remaining = 1f - overshootPercent * 0.01f;
			if (remaining > 0f && remaining < 1f)
			{
				sprite.wipeBottomAmount = remaining;
			}
			else
			{
				sprite.wipeBottomAmount = 0f;
			}
		}
	}

	public void display()
	{
		if (minimized)
		{
			// Fades in at a rate scaled by frame time and modspeed, and stops once alpha reaches
			// 1.
			alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if (alpha >= 1f)
			{
				minimized = false;
			}
		}
	}
}
