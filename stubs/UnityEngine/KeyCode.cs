// Stand-in for Unity's UnityEngine.KeyCode: the keyboard keys the game asks about.
namespace UnityEngine
{
	/// <summary>
	/// Keys by name (only those the game reads, and Backspace, which reaches it as '\b' in
	/// Input.inputString).
	/// </summary>
	public enum KeyCode
	{
		None,
		A,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		L,
		M,
		O,
		P,
		R,
		S,
		V,
		W,
		X,
		Z,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		Space,
		Tab,
		Return,
		KeypadEnter,
		Escape,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		LeftShift,
		LeftAlt,
		RightAlt,
		F8,
		Backspace
	}
}
