// Stand-in for DOTween's shortcuts (DG.Tweening.ShortcutExtensions, DOTweenModuleUI): each tweens one engine value from its value at start.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>
		/// snapping is ignored in this stub, and in the other shortcuts here too; in DOTween, true
		/// rounds the tweened values to whole numbers.
		/// </summary>
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Lerp.Vector(target, () => target.position, v => target.position = v, endValue, duration, -1); }
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) { return Lerp.Vector(target, () => target.position, v => target.position = v, new Vector3(0f, 0f, endValue), duration, 2); }
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Lerp.Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, -1); }
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) { return Lerp.Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration, -1); }

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, duration, () =>
			{
				Quaternion from = target.localRotation, to = Quaternion.Euler(endValue);
				return f => target.localRotation = Quaternion.Slerp(from, to, f);
			});
		}

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			return new TweenerCore<Quaternion, Quaternion, NoOptions>(target, duration, () =>
			{
				Quaternion from = target.rotation;
				return f => target.rotation = Quaternion.Slerp(from, endValue, f);
			});
		}

		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			var move = new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				int jumps = Math.Max(numJumps, 1);
				return f =>
				{
					float g = f * jumps % 1f;
					target.localPosition = from + (endValue - from) * f + new Vector3(0f, jumpPower * 4f * g * (1f - g), 0f);
				};
			});
			return DOTween.Sequence().Append(move).SetTarget(target);
		}

		/// <summary>Shakes the local position by up to strength per axis, fading out, and puts it back at the end.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			// vibrato and randomness are ignored in this stub, and each frame takes a fresh random
			// offset; DOTween uses both to set how often the target shakes and in which
			// directions.
			return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				return f =>
				{
					float k = f >= 1f ? 0f : fadeOut ? 1f - f : 1f;
					target.localPosition = from + new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f)) * k;
				};
			});
		}

		public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration) { return Lerp.Float(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration); }

		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
	}

	public static class DOTweenModuleUI
	{
		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) { return Lerp.Float(target, () => target.alpha, v => target.alpha = v, endValue, duration); }
	}
}

namespace DG.Tweening.Plugins
{
	/// <summary>The value plugins: a tween from the value at start to the end value.</summary>
	internal static class Lerp
	{
		/// <summary>
		/// Values change linearly with f in this stub. DOTween eases with OutQuad by default, so
		/// the in-between values differ.
		/// </summary>
		internal static TweenerCore<float, float, FloatOptions> Float(object target, Func<float> get, Action<float> set, float endValue, float duration)
		{
			return new TweenerCore<float, float, FloatOptions>(target, duration, () =>
			{
				float a = get();
				return f => set(a + (endValue - a) * f);
			});
		}

		/// <summary>axis -1 tweens the whole vector; 0, 1 or 2 only that component, the others left as they are.</summary>
		internal static TweenerCore<Vector3, Vector3, VectorOptions> Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, int axis)
		{
			return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () =>
			{
				Vector3 a = get();
				if (axis < 0) return f => set(a + (endValue - a) * f);
				return f =>
				{
					Vector3 v = get(), w = a + (endValue - a) * f;
					set(new Vector3(axis == 0 ? w.x : v.x, axis == 1 ? w.y : v.y, axis == 2 ? w.z : v.z));
				};
			});
		}
	}
}
