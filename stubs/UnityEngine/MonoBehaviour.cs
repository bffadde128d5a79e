// Stand-in for Unity's UnityEngine.MonoBehaviour: the base of scripted components. The engine
// calls a component's Start, Update and other messages by name; here the player program does
// that through SendMessage.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A component that can run coroutines and receive messages.
	/// </summary>
	public class MonoBehaviour : Object
	{
		/// <summary>
		/// Runs the routine now up to its first yield, then once a frame from Coroutine.StepAll.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(routine);
		}

		/// <summary>
		/// Calls this component's method of that name (public or not, declared here or in a base
		/// class) that takes no arguments. Does nothing when there is none: the player sends
		/// Start and Update to every component, as the engine calls them only where defined.
		/// </summary>
		public void SendMessage(string methodName)
		{
			Call(methodName, Type.EmptyTypes, new object[0]);
		}

		/// <summary>
		/// Calls this component's method of that name that takes one argument of the value's type,
		/// or, failing that, one that takes none.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!Call(methodName, new Type[] { value.GetType() }, new object[] { value }))
			{
				Call(methodName, Type.EmptyTypes, new object[0]);
			}
		}

		private bool Call(string methodName, Type[] parameterTypes, object[] arguments)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, flags, null, parameterTypes, null);
				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
					return true;
				}
			}
			return false;
		}
	}
}
