// Stand-in for Unity's UnityEngine (engine runtime): coroutines, yield instructions, Invoke timers and message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		object IEnumerator.Current => null;

		bool IEnumerator.MoveNext() => keepWaiting;

		void IEnumerator.Reset()
		{
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float m_WaitTime;
		private double m_WaitUntil = -1.0;

		public WaitForSecondsRealtime(float time)
		{
			m_WaitTime = time;
		}

		public override bool keepWaiting
		{
			get
			{
				// This stub measures the wait against Time.s_UnscaledTime with a 1e-6 slack; Unity
				// measures it against Time.realtimeSinceStartup.
				if (m_WaitUntil < 0.0) m_WaitUntil = Time.s_UnscaledTime + m_WaitTime;
				bool wait = Time.s_UnscaledTime + 1e-6 < m_WaitUntil;
				if (!wait) m_WaitUntil = -1.0;
				return wait;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal float m_Progress;
		private bool m_IsDone;

		public bool isDone => m_IsDone;
		public float progress => m_IsDone ? 1f : m_Progress;
		public bool allowSceneActivation { get; set; } = true;

		internal void Finish()
		{
			m_IsDone = true;
			m_Progress = 1f;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait
		{
			None,
			NextFrame,
			Seconds,
			FixedUpdate,
			Coroutine,
			Async
		}

		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Wait m_Wait;
		internal double m_Until;
		internal int m_YieldFrame;
		internal object m_WaitOn;
		internal bool m_Running;

		internal Coroutine()
		{
		}
	}

	internal static class Coroutines
	{
		private static readonly List<Coroutine> s_All = new List<Coroutine>();

		internal static void Clear()
		{
			foreach (Coroutine c in s_All) c.m_Done = true;
			s_All.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.m_Destroyed) return null;
			if (EngineCore.SceneOf(owner.m_GameObject) != null && !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			s_All.Add(co);
			Step(co);
			return co;
		}

		internal static void Stop(Coroutine co)
		{
			co.m_Done = true;
			s_All.Remove(co);
		}

		internal static void StopRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (co.m_Owner == owner && (co.m_Routine == routine || co.m_Stack.Contains(routine))) Stop(co);
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (ReferenceEquals(co.m_Owner, owner)) Stop(co);
			}
		}

		// Resumes the coroutines waiting in the given phase.
		internal static void Resume(Coroutine.Wait phase)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (co.m_Done || co.m_Running) continue;
				if (co.m_Owner.m_Destroyed)
				{
					Stop(co);
					continue;
				}
				if (Ready(co, phase)) Step(co);
			}
		}

		private static bool Ready(Coroutine co, Coroutine.Wait phase)
		{
			switch (co.m_Wait)
			{
				case Coroutine.Wait.FixedUpdate:
					return phase == Coroutine.Wait.FixedUpdate;
				case Coroutine.Wait.NextFrame:
					return phase == Coroutine.Wait.NextFrame && co.m_YieldFrame < Time.s_FrameCount;
				case Coroutine.Wait.Seconds:
					return phase == Coroutine.Wait.NextFrame && Time.s_Time + 1e-5 >= co.m_Until;
				case Coroutine.Wait.Coroutine:
					return phase == Coroutine.Wait.NextFrame && ((Coroutine)co.m_WaitOn).m_Done;
				case Coroutine.Wait.Async:
					return phase == Coroutine.Wait.NextFrame && ((AsyncOperation)co.m_WaitOn).isDone && co.m_YieldFrame < Time.s_FrameCount;
			}
			return false;
		}

		private static void Step(Coroutine co)
		{
			co.m_Running = true;
			try
			{
				while (!co.m_Done)
				{
					IEnumerator top = co.m_Stack.Peek();
					bool more;
					try
					{
						more = top.MoveNext();
					}
					catch (Exception e)
					{
						Debug.LogException(e);
						Stop(co);
						return;
					}
					if (co.m_Done) return;
					if (!more)
					{
						co.m_Stack.Pop();
						if (co.m_Stack.Count == 0)
						{
							Stop(co);
							return;
						}
						continue;
					}
					object y = top.Current;
					if (y is IEnumerator nested)
					{
						co.m_Stack.Push(nested);
						continue;
					}
					co.m_YieldFrame = Time.s_FrameCount;
					co.m_WaitOn = null;
					switch (y)
					{
						case WaitForSeconds ws:
							co.m_Wait = Coroutine.Wait.Seconds;
							co.m_Until = Time.s_Time + ws.m_Seconds;
							break;
						case WaitForFixedUpdate _:
							co.m_Wait = Coroutine.Wait.FixedUpdate;
							break;
						case Coroutine other when other != co:
							co.m_Wait = Coroutine.Wait.Coroutine;
							co.m_WaitOn = other;
							break;
						case AsyncOperation op:
							co.m_Wait = Coroutine.Wait.Async;
							co.m_WaitOn = op;
							break;
						default:
							co.m_Wait = Coroutine.Wait.NextFrame;
							break;
					}
					return;
				}
			}
			finally
			{
				co.m_Running = false;
			}
		}
	}

	internal static class Invoker
	{
		private sealed class Timer
		{
			internal MonoBehaviour Owner;
			internal string Method;
			internal double Due;
			internal float Rate;
			internal bool Cancelled;
		}

		private static readonly List<Timer> s_Timers = new List<Timer>();

		internal static void Clear() => s_Timers.Clear();

		internal static void Add(MonoBehaviour owner, string method, float time, float rate)
		{
			if (Messages.Find(owner.GetType(), method, 0) == null)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			s_Timers.Add(new Timer { Owner = owner, Method = method, Due = Time.s_Time + Math.Max(0f, time), Rate = rate });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			foreach (Timer t in s_Timers.ToArray())
			{
				if (ReferenceEquals(t.Owner, owner) && (method == null || t.Method == method))
				{
					t.Cancelled = true;
					s_Timers.Remove(t);
				}
			}
		}

		internal static void Run()
		{
			foreach (Timer t in s_Timers.ToArray())
			{
				if (t.Cancelled) continue;
				if (t.Owner.m_Destroyed)
				{
					s_Timers.Remove(t);
					continue;
				}
				if (Time.s_Time + 1e-5 < t.Due) continue;
				if (t.Rate > 0f) t.Due += t.Rate;
				else s_Timers.Remove(t);
				EngineCore.CallMessage(t.Owner, t.Method);
			}
		}
	}

	// Finds and calls script methods by name (lifecycle messages, SendMessage, Invoke, StartCoroutine(string)).
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		// argCount: 0 = no parameter, 1 = one parameter, -1 = either (0 preferred).
		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			(Type, string, int) key = (type, name, argCount);
			if (s_Cache.TryGetValue(key, out MethodInfo mi)) return mi;
			mi = null;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (argCount == -1 ? n <= 1 : n == argCount)
					{
						if (mi == null || n < mi.GetParameters().Length) mi = m;
					}
				}
				if (mi != null) break;
			}
			s_Cache[key] = mi;
			return mi;
		}

		internal static object Call(object target, MethodInfo mi, object[] args)
		{
			try
			{
				object r = mi.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb && mi.Name != "Awake") return mb.StartCoroutine(e);
				return r;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls a method for StartCoroutine(string): the result is returned, not started.
		internal static object Invoke(MonoBehaviour target, string name, object value, out bool found)
		{
			MethodInfo mi = Find(target.GetType(), name, value == null ? -1 : 1) ?? Find(target.GetType(), name, 0);
			found = mi != null;
			if (mi == null) return null;
			object[] args = mi.GetParameters().Length == 1 ? new[] { value } : null;
			try
			{
				return mi.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return null;
		}

		// Sends a message to every script of the object; true if one had the method.
		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				MethodInfo mi = (value != null ? Find(c.GetType(), name, 1) : null) ?? Find(c.GetType(), name, -1);
				if (mi == null) continue;
				ParameterInfo[] ps = mi.GetParameters();
				if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
				received = true;
				object[] args = ps.Length == 1 ? new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) } : null;
				Call(c, mi, args);
			}
			return received;
		}
	}
}
