// Stand-in for Unity's UnityEngine.Coroutine, with the engine's coroutine scheduler: a started
// routine runs to its first yield at once, then the player program resumes the waiting routines
// once a frame, after the Updates, by calling Coroutine.StepAll.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A running routine. What it yields decides when it goes on: null (or anything else) the next
	/// frame, a WaitForSeconds once Time.time has moved on that far, a WWW once it is done.
	/// A routine that throws is logged to standard error and ends, as in Unity.
	/// </summary>
	public sealed class Coroutine
	{
		private static readonly List<Coroutine> running = new List<Coroutine>();
		// Counts StepAll calls, so that a routine never resumes in the frame in which it yielded.
		private static int frame;

		private readonly IEnumerator routine;
		private object waitingFor;
		private float resumeTime;
		private int yieldFrame;
		private bool stopped;

		private Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal static Coroutine Start(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			if (coroutine.MoveNext())
			{
				running.Add(coroutine);
			}
			return coroutine;
		}

		/// <summary>Player hook: how many routines are waiting.</summary>
		public static int Count
		{
			get { return running.Count; }
		}

		/// <summary>
		/// Player hook, once a frame after the Updates: resumes every routine whose wait is over.
		/// Routines started during this call first run at the next call.
		/// </summary>
		public static void StepAll()
		{
			Coroutine[] waiting = running.ToArray();
			foreach (Coroutine coroutine in waiting)
			{
				if (coroutine.stopped || !coroutine.Ready())
				{
					continue;
				}
				if (!coroutine.MoveNext())
				{
					running.Remove(coroutine);
				}
			}
			frame++;
		}

		/// <summary>
		/// Player hook: ends every routine (the scene they ran in is gone, as on a level load).
		/// </summary>
		public static void StopAll()
		{
			foreach (Coroutine coroutine in running)
			{
				coroutine.stopped = true;
			}
			running.Clear();
		}

		private bool Ready()
		{
			if (yieldFrame >= frame)
			{
				return false;
			}
			if (waitingFor is WaitForSeconds)
			{
				return Time.time >= resumeTime;
			}
			WWW www = waitingFor as WWW;
			if (www != null)
			{
				return www.isDone;
			}
			return true;
		}

		// Runs the routine to its next yield and records what it waits for; false once it has ended.
		private bool MoveNext()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			if (!more)
			{
				stopped = true;
				return false;
			}
			waitingFor = routine.Current;
			yieldFrame = frame;
			WaitForSeconds wait = waitingFor as WaitForSeconds;
			if (wait != null)
			{
				resumeTime = Time.time + wait.seconds;
			}
			return true;
		}
	}
}
