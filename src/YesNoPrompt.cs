/*
 * Shows a modal yes/no window as a single static instance and reports the choice through the
 * static isYes and isNo flags, which callers poll. show replaces any earlier window and clears
 * both flags, update must then run each frame to read clicks, and hide clears the flags and
 * detaches the window. update, hide, Invisible and newMessages use the instance, so show must run
 * before them.
 */
using System;
using System.Linq;
using UnityEngine;

public class YesNoPrompt : CRobject
{
	public static bool isNo;

	private static YesNoPrompt instance;
	private CRobject Yes;
	private CRobject No;
	private CRTextBox textBox;
	public YesNoPrompt()
    {
		instance = this;
		this.setSprite("miscwindow");
		this.Yes = new CRobject();
		this.Yes.setSprite("yesBTN");
		// Yes sits with its bottom 8 units above the window's bottom edge and its right edge 4
		// left of centre. No shares the row, with its left edge 6 right of centre.
		this.Yes.y = -(this.height / 2f) + 8f + this.Yes.height / 2f;
		this.Yes.x = -(this.Yes.width / 2f) - 4f;
		this.No = new CRobject();
		this.No.setSprite("noBTN");
		this.No.y = this.Yes.y;
		this.No.x = this.No.width / 2f + 6f;
		this.AddChild(this.Yes);
		this.AddChild(this.No);
		this.textBox = new CRTextBox(1, 4, 25, 0.1f, FLabelAlignment.Left, false);
		this.textBox.middle = -(this.width / 2f) + 6f;
		this.textBox.top = this.height / 2f - 10f;
		this.AddChild(this.textBox);
	}

	public static bool isYes = false;

	/// <summary>
	/// Any earlier window and answer are cleared first, so repeated calls never stack prompts; sortZ 100
	/// keeps it above other children.
	/// </summary>
	public static void show(FContainer parent)
	{
		if (YesNoPrompt.instance != null)
		{
			YesNoPrompt.instance.RemoveAllChildren();
			YesNoPrompt.instance.RemoveFromContainer();
			YesNoPrompt.instance = null;
		}
		YesNoPrompt.isYes = false;
		YesNoPrompt.isNo = false;
		YesNoPrompt.instance = new YesNoPrompt();
		parent.AddChild(YesNoPrompt.instance);
		YesNoPrompt.instance.isVisible = true;
		YesNoPrompt.instance.sortZ = 100f;
	}

	public static void hide()
	{
		YesNoPrompt.isYes = false;
		YesNoPrompt.isNo = false;
		YesNoPrompt.instance.RemoveAllChildren();
		YesNoPrompt.instance.RemoveFromContainer();
		YesNoPrompt.instance.isVisible = false;
	}

	public void updateMenu()
	{
		this.textBox.update();
		// Only a mouse release inside a button sets an answer. Yes is tested first, and a release
		// elsewhere leaves both flags unchanged.
		if (Input.GetMouseButtonUp(0))
		{
			
			if (this.Yes.boundingBox().Contains(this.GetLocalMousePosition()))
			{
				YesNoPrompt.isYes = true;
				YesNoPrompt.isNo = false;
				MouseManager.registerLeftUsed();
			}
			else if (this.No.boundingBox().Contains(this.GetLocalMousePosition()))
			{
				MouseManager.registerLeftUsed();
				YesNoPrompt.isYes = false;
				YesNoPrompt.isNo = true;
			}
		}
	}

	public static void update()
	{
		YesNoPrompt.instance.updateMenu();
	}

	public static bool active()
	{
		// hide keeps the instance but clears isVisible, so this also turns false after hide.
		return !(YesNoPrompt.instance == null) && YesNoPrompt.instance.isVisible;
	}

	public static void Invisible()
	{
		YesNoPrompt.instance.isVisible = false;
	}
	
	public static void newMessages(string str)
	{
		YesNoPrompt.instance.newMessage(str);
	}

	public void newMessage(string datas)
	{
		this.textBox.NewMessage(datas);
	}
}
