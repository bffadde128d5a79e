using UnityEngine;

/// <summary>
/// A progress bar shown over a leak, fire, station or resource node while it is worked on. Each
/// updateMeter call adds to the progress; the bar shows it in ten steps, plays the given sound on
/// every new step, and sets isComplete once the progress reaches 100.
/// </summary>
public class meter : FContainer
{
	public FSprite sprite;

	public bool isComplete;

	/// <summary>
	/// Added to the effects volume for the step sounds; negative is quieter.
	/// </summary>
	public float volume;

	private float progress;

	private int step;

	private const float maxProgress = 100f;

	private const int steps = 10;

	public meter()
	{
		sprite = new FSprite("meter0");
		AddChild(sprite);
	}

	public void updateMeter(float amount, string sound)
	{
		if (isComplete)
		{
			return;
		}
		progress += amount;
		if (progress >= maxProgress)
		{
			progress = maxProgress;
			isComplete = true;
		}
		int newStep = (int)Mathf.Floor(progress / (maxProgress / steps));
		if (newStep != step)
		{
			step = newStep;
			sprite.element = Futile.atlasManager.GetElementWithName("meter" + step);
			if (sound != null && sound != string.Empty)
			{
				CRSoundManager.playSoundEffectMOD(sound, volume);
			}
		}
	}

	public void reset()
	{
		progress = 0f;
		step = 0;
		isComplete = false;
		sprite.element = Futile.atlasManager.GetElementWithName("meter0");
	}
}
