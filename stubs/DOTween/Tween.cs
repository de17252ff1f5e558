// Stand-in for DOTween (DG.Tweening): tweens, tweeners and sequences, advanced by the host's frames (EngineHost.OnFrame), linear easing.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum RotateMode { Fast }

	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, position;
		internal bool isIndependentUpdate, isStarted, isComplete, isKilled;
		internal TweenCallback onStart, onComplete;

		internal Tween()
		{
			TweenManager.Add(this);
		}

		internal float FullDuration => delay + duration;

		/// <summary>Puts the tween at time pos (delay included): starts it once, applies its value, completes it once.</summary>
		internal void Goto(float pos)
		{
			if (isKilled || isComplete || pos < delay) return;
			if (target is UnityEngine.Object o && o == null)
			{
				DoKill(false);
				return;
			}
			if (!isStarted)
			{
				isStarted = true;
				Startup();
				onStart?.Invoke();
			}
			float t = pos - delay;
			bool done = t >= duration - 0.0001f;
			Apply(done || duration <= 0f ? 1f : t / duration);
			if (done)
			{
				isComplete = true;
				onComplete?.Invoke();
			}
		}

		internal void DoComplete()
		{
			if (!isKilled && !isComplete) Goto(FullDuration);
			if (isComplete) DoKill(false);
		}

		internal void DoKill(bool complete)
		{
			if (complete) DoComplete();
			if (isKilled) return;
			isKilled = true;
			TweenManager.Remove(this);
		}

		internal virtual void Startup() { }

		/// <summary>f: 0..1 through the tween.</summary>
		internal abstract void Apply(float f);
	}

	public abstract class Tweener : Tween
	{
	}

	public sealed class Sequence : Tween
	{
		private readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
		private float lastTime = -1f;

		internal Sequence() { }

		/// <summary>Adds the tween (or callback) at the current end.</summary>
		internal Sequence Add(Tween tween, TweenCallback callback)
		{
			items.Add((duration, tween, callback));
			if (tween != null)
			{
				TweenManager.Remove(tween);
				duration += tween.FullDuration;
			}
			return this;
		}

		internal Sequence AppendInterval(float interval)
		{
			duration += interval;
			return this;
		}

		internal override void Apply(float f)
		{
			float time = f * duration;
			foreach (var item in items)
			{
				if (item.tween != null) item.tween.Goto(time - item.at);
				else if (item.at > lastTime && item.at <= time + 0.0001f) item.callback?.Invoke();
			}
			lastTime = time;
		}
	}

	/// <summary>The running tweens, ticked by the host each frame (scaled by Time.timeScale unless SetUpdate(true)) and dropped when it resets.</summary>
	internal static class TweenManager
	{
		internal static readonly List<Tween> active = new List<Tween>();

		static TweenManager()
		{
			EngineHost.OnFrame += Update;
			EngineHost.OnReset += () => { foreach (Tween t in active) t.isKilled = true; active.Clear(); };
		}

		internal static void Add(Tween t) { active.Add(t); }

		internal static void Remove(Tween t) { active.Remove(t); }

		internal static int Kill(Func<Tween, bool> match, bool complete)
		{
			Tween[] found = active.Where(match).ToArray();
			foreach (Tween t in found) t.DoKill(complete);
			return found.Length;
		}

		private static void Update(float deltaTime)
		{
			foreach (Tween t in active.ToArray())
			{
				if (t.isKilled || t.isComplete) continue;
				// Only Time.timeScale scales tweens in this stub. DOTween also multiplies by
				// DOTween.timeScale and by each tween's own timeScale.
				t.position += t.isIndependentUpdate ? deltaTime : deltaTime * Time.timeScale;
				t.Goto(t.position);
				if (t.isComplete) t.DoKill(false);
			}
		}
	}
}

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
	{
		private readonly Func<Action<float>> setup;
		private Action<float> apply;

		/// <summary>setup() reads the start value when the tween starts and gives the setter for 0..1.</summary>
		internal TweenerCore(object target, float duration, Func<Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			this.setup = setup;
		}

		internal override void Startup() { apply = setup(); }

		internal override void Apply(float f) { apply(f); }
	}
}

namespace DG.Tweening.Plugins.Options
{
	public interface IPlugOptions { }
	public struct NoOptions : IPlugOptions { }
	public struct FloatOptions : IPlugOptions { }
	public struct VectorOptions : IPlugOptions { }
	public struct QuaternionOptions : IPlugOptions { }
}
