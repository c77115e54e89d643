// Stand-in for the DOTween library: the Transform tweens, sequences and settings the game calls. Tweens advance on the
// stand-in engine's frames in scaled time, take their start value when they first run and land on their end value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InSine, InOutSine, OutBounce }

	public enum RotateMode { LocalAxisAdd }

	public abstract class Tween
	{
		internal float duration, elapsed;
		internal int loops = 1;
		internal Ease ease;
		internal bool relative;
		internal Action onComplete;

		internal abstract bool alive { get; }

		/// <summary>
		/// Shows the tween at a point of its own timeline, eased; true once that point is its end.
		/// </summary>
		internal bool seek(float time)
		{
			float t = duration > 0 ? Math.Min(time / duration, 1) : 1;
			show(t >= 1 ? 1 : eased(t));
			return t >= 1;
		}

		internal abstract void show(float progress);

		float eased(float t)
		{
			switch (ease)
			{
				case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
				case Ease.InOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
					if (t < 2.5 / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
					return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
				default: return t;
			}
		}
	}

	public class Tweener : Tween
	{
		readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly Vector3 end;
		internal bool shake;
		bool started;
		Vector3 from, to;

		internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			DOTween.tweens.Add(this);
		}

		internal override bool alive { get { return target; } }

		internal override void show(float progress)
		{
			if (!started)
			{
				started = true;
				from = get();
				to = relative ? from + end : end;
			}
			if (!shake)
			{
				set(progress >= 1 ? to : Vector3.LerpUnclamped(from, to, progress));
			}
			else
			{
				// Random offsets within strength (end) that die down, back on the start value at the end.
				float left = 1 - progress;
				set(from + new Vector3(UnityEngine.Random.Range(-end.x, end.x), UnityEngine.Random.Range(-end.y, end.y), UnityEngine.Random.Range(-end.z, end.z)) * left);
			}
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();

		internal override bool alive { get { return items.All(i => i.alive); } }

		public Sequence Append(Tween t)
		{
			DOTween.tweens.Remove(t);
			items.Add(t);
			duration += t.duration;
			return this;
		}

		// Plays the tweens one after another.
		internal override void show(float progress)
		{
			float time = progress >= 1 ? float.PositiveInfinity : progress * duration;
			foreach (var t in items)
			{
				if (time < 0) break;
				t.seek(time);
				time -= t.duration;
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		public static Sequence Sequence()
		{
			var s = new Sequence();
			tweens.Add(s);
			return s;
		}

		internal static void update()
		{
			foreach (var t in tweens.ToArray())
			{
				if (!t.alive)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				if (!t.seek(t.elapsed)) continue;
				t.elapsed = 0;
				if (t.loops == -1 || --t.loops > 0) continue;
				tweens.Remove(t);
				if (t.onComplete != null) t.onComplete();
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		// Only adding to the local angles is called for.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration) { relative = true };
		}

		public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength)
		{
			return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, strength, duration) { shake = true };
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops;
			return t;
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.relative = true;
			return t;
		}

		public static T OnComplete<T>(this T t, Action action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
