// Stand-in for DOTween (DG.Tweening): tweens, tweeners and sequences, advanced by the host's frames (EngineHost.OnFrame), linear easing.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>Accepted by SetEase; this stand-in eases linearly.</summary>
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, InElastic, OutElastic, InOutElastic }

	public enum LoopType { Restart, Yoyo, Incremental }

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public abstract class Tween
	{
		internal object target, id;
		internal float duration, delay, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool isRelative, isIndependentUpdate, autoKill = true, isPlaying = true, isStarted, isComplete, isKilled;
		internal TweenCallback onStart, onUpdate, onComplete, onKill;

		internal Tween()
		{
			TweenManager.Add(this);
		}

		/// <summary>Delay and every loop (an endless loop counts once).</summary>
		internal float FullDuration => delay + duration * Math.Max(loops, 1);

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
			bool done = loops >= 0 && t >= duration * loops - 0.0001f;
			int loop = done ? Math.Max(loops - 1, 0) : duration > 0f ? (int)(t / duration) : 0;
			float f = done || duration <= 0f ? 1f : t / duration - loop;
			if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1f - f;
			Apply(f, loop);
			onUpdate?.Invoke();
			if (done)
			{
				isComplete = true;
				onComplete?.Invoke();
			}
		}

		internal void DoComplete()
		{
			if (!isKilled && !isComplete && loops >= 0) Goto(FullDuration);
			if (isComplete && autoKill) DoKill(false);
		}

		internal void DoKill(bool complete)
		{
			if (complete) DoComplete();
			if (isKilled) return;
			isKilled = true;
			TweenManager.Remove(this);
			onKill?.Invoke();
		}

		internal virtual void Startup() { }

		/// <summary>f: 0..1 within the loop numbered loop.</summary>
		internal abstract void Apply(float f, int loop);
	}

	public abstract class Tweener : Tween
	{
	}

	public sealed class Sequence : Tween
	{
		private readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
		internal float lastAppendAt;
		private float lastTime = -1f;
		private int lastLoop;

		internal Sequence() { }

		internal Sequence Add(float at, Tween tween, TweenCallback callback, bool append)
		{
			if (append) lastAppendAt = at;
			if (tween != null)
			{
				TweenManager.Remove(tween);
				duration = Math.Max(duration, at + tween.FullDuration);
			}
			duration = Math.Max(duration, at);
			items.Add((at, tween, callback));
			return this;
		}

		internal Sequence Prepend(Tween tween)
		{
			float shift = tween.FullDuration;
			for (int i = 0; i < items.Count; i++) items[i] = (items[i].at + shift, items[i].tween, items[i].callback);
			duration += shift;
			lastAppendAt += shift;
			return Add(0f, tween, null, false);
		}

		internal Sequence AppendInterval(float interval)
		{
			lastAppendAt = duration;
			duration += interval;
			return this;
		}

		internal override void Apply(float f, int loop)
		{
			if (loop != lastLoop)
			{
				lastLoop = loop;
				lastTime = -1f;
				foreach (var item in items) if (item.tween != null) item.tween.isComplete = false;
			}
			float time = f * duration;
			foreach (var item in items.OrderBy(i => i.at))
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
				if (t.isKilled || !t.isPlaying || t.isComplete) continue;
				t.position += t.isIndependentUpdate ? deltaTime : deltaTime * Time.timeScale;
				t.Goto(t.position);
				if (t.isComplete && t.autoKill) t.DoKill(false);
			}
		}
	}
}

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
	{
		private readonly Func<bool, Action<float>> setup;
		private Action<float> apply;

		/// <summary>setup(isRelative) reads the start value when the tween starts and gives the setter for 0..1.</summary>
		internal TweenerCore(object target, float duration, Func<bool, Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			this.setup = setup;
		}

		internal override void Startup() { apply = setup(isRelative); }

		internal override void Apply(float f, int loop) { apply(f); }
	}
}

namespace DG.Tweening.Plugins.Options
{
	public interface IPlugOptions { }
	public struct NoOptions : IPlugOptions { }
	public struct FloatOptions : IPlugOptions { }
	public struct VectorOptions : IPlugOptions { }
	public struct QuaternionOptions : IPlugOptions { }
	public struct ColorOptions : IPlugOptions { }
}
