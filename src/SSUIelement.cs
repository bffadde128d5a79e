/*
 * Base sprite panel type that the star system screen's parts extend.
 */
using UnityEngine;
public class SSUIelement : CRobject
{
	private bool isMinimized;
	
	private bool pleaseMinimize;
	
	private bool pleaseMaximize;
	
	public SSUIelement ()
	{
	}
}
