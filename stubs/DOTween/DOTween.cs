// Stand-in for DOTween (DG.Tweening): the static entry points DOTween and DOVirtual, and the settings extensions.
namespace DG.Tweening
{
	public class DOTween
	{
		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Kills the running tweens whose target is targetOrId; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			return TweenManager.Kill(t => Equals(t.target, targetOrId), complete);
		}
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
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		/// <summary>isIndependentUpdate: the tween ignores Time.timeScale.</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { return s.Add(t, null); }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(null, callback); }
	}
}
