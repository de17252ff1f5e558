// Stand-in for DOTween (DG.Tweening): the static entry points DOTween and DOVirtual, and the settings/control extensions.
using DG.Tweening.Core;

namespace DG.Tweening
{
	public class DOTween
	{
		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Kills the running tweens whose target or id is targetOrId; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			return TweenManager.Kill(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId), complete);
		}

		public static int KillAll(bool complete = false) { return TweenManager.Kill(t => true, complete); }
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return DOTween.Sequence().AppendInterval(delay).AppendCallback(callback).SetUpdate(ignoreTimeScale);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
		public static T SetId<T>(this T t, object objectId) where T : Tween { t.id = objectId; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.isRelative = isRelative; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		/// <summary>isIndependentUpdate: the tween ignores Time.timeScale.</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { return s.Add(s.duration, t, null, true); }
		public static Sequence Join(this Sequence s, Tween t) { return s.Add(s.lastAppendAt, t, null, false); }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t, null, false); }
		public static Sequence Prepend(this Sequence s, Tween t) { return s.Prepend(t); }
		public static Sequence AppendInterval(this Sequence s, float interval) { return s.AppendInterval(interval); }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(s.duration, null, callback, false); }
		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Add(atPosition, null, callback, false); }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) { t.DoKill(complete); }
		public static void Complete(this Tween t) { t.DoComplete(); }
		public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
		public static T Pause<T>(this T t) where T : Tween { t.isPlaying = false; return t; }
		public static bool IsActive(this Tween t) { return !t.isKilled; }
		public static bool IsPlaying(this Tween t) { return t.isPlaying && !t.isKilled && !t.isComplete; }
	}
}
