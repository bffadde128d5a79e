// Stand-in for Unity's UnityEngine.Object: the base of engine objects (files alias it as Object).
namespace UnityEngine
{
	/// <summary>
	/// Base class of engine objects; the game uses it only as a name.
	/// </summary>
	public class Object
	{
	}
}
