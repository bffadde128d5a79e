/// <summary>
/// Shows a money dump panel with a right-aligned "DY: $" amount and a jettison button that starts
/// hidden until showJettision is called. update polls StatsAndModiferManager.getDY each frame and
/// rewrites the label only when the value differs from the cached one.
/// </summary>
public class PUIMisc : CRobject
{
	private FLabel dyLabel;
	/// <summary>
	/// Starts at 0 to match the label's initial "DY: $0" text, so the label is first rewritten only
	/// once getDY returns something other than 0.
	/// </summary>
	private int currentDY;
	public CRobject jettisonButton;

	public PUIMisc()
	{
		setSprite("inventorymoneydump");
		dyLabel = new FLabel("emulogic", "DY: $0");
		dyLabel.scale = 0.5f;
		dyLabel.alignment = FLabelAlignment.Right;
		dyLabel.y = -8f;
		dyLabel.x = width / 2f - 5f;
		AddChild(dyLabel);
		jettisonButton = new CRobject();
		jettisonButton.setSprite("platjettison");
		// Puts the button's left edge 4 units inside the panel's left edge, because x is the
		// button's centre.
		jettisonButton.x = -(width / 2f) + 4f + jettisonButton.width / 2f;
		AddChild(jettisonButton);
		jettisonButton.isVisible = false;
	}

	public void showJettision()
	{
		if (!jettisonButton.isVisible)
		{
			jettisonButton.isVisible = true;
		}
	}

	public void hideJettision()
	{
		if (jettisonButton.isVisible)
		{
			jettisonButton.isVisible = false;
		}
	}

	public void update()
	{
		if (currentDY != StatsAndModiferManager.getDY())
		{
			currentDY = StatsAndModiferManager.getDY();
			dyLabel.text = "DY: $" + currentDY;
		}
	}
}
