// Part of the Unity engine stand-in: MonoBehaviour, coroutines (Coroutine and the yield instructions) and Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, onEnabledSent, started;

		/// <summary>Runs the routine at once up to its first yield, then frame by frame; stops when the object is deactivated or destroyed.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (go == null || !go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
			var c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.owner == this && c.root == routine) c.done = true; }
		public void StopAllCoroutines() => Engine.StopAll(this);

		/// <summary>Calls the named method (any access) after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			if (Engine.Lookup(GetType(), methodName) == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
			Engine.invokes.Add(new Engine.Invocation { owner = this, name = methodName, at = Time.time + time });
		}
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
	}

	public class YieldInstruction { }

	/// <summary>Handle of a running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }

		/// <summary>Whether the routine may go on in this phase (0 frame, 1 fixed step, 2 end of frame).</summary>
		internal bool Ready(int phase)
		{
			if (done) return false;
			switch (wait)
			{
				case WaitForFixedUpdate _: return phase == 1;
				case WaitForEndOfFrame _: return phase == 2;
				case Coroutine c: return phase == 0 && c.done;
				case AsyncOperation op: return phase == 0 && op.isDone;
				case WaitForSeconds _: return phase == 0 && Time.time >= until && Time.frameCount > yieldFrame;
				default: return phase == 0 && Time.frameCount > yieldFrame;
			}
		}

		internal void Step()
		{
			while (!done && stack.Count > 0)
			{
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { done = true; Debug.LogException(ex); return; }
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				wait = y; yieldFrame = Time.frameCount;
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				return;
			}
			done = true;
		}
	}

	public class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	/// <summary>A yield instruction that is asked keepWaiting once per frame.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public sealed class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => !p(); }
}
