// Stand-in for Steamworks.NET's Callback<T>: registers a handler for a Steam event. Steam is never
// connected here, so no event arrives and the handler is never called.
namespace Steamworks
{
	/// <summary>
	/// A registered handler for Steam events of type T.
	/// </summary>
	public sealed class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		private readonly DispatchDelegate func;

		private Callback(DispatchDelegate func)
		{
			this.func = func;
		}

		public static Callback<T> Create(DispatchDelegate func)
		{
			return new Callback<T>(func);
		}
	}
}
