// Stand-in for UnityEngine.MonoBehaviour: the engine calls its messages (Awake, OnEnable, Start,
// Update, ...) by reflection; coroutines by IEnumerator or by name, with WaitForSeconds on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;
		internal List<Coroutine> routines = new List<Coroutine>();

		internal override void ResetCopy(GameObject newOwner)
		{
			base.ResetCopy(newOwner);
			awoken = started = onEnableCalled = false;
			routines = new List<Coroutine>();
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Engine.Error("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return Begin((IEnumerator)m.Invoke(this, args));
		}

		internal Coroutine Begin(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.stack.Push(routine);
			if (!gameObject.activeInHierarchy)
			{
				Engine.Error("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return co;
			}
			routines.Add(co);
			Engine.Step(this, co);
			return co;
		}
	}
}
