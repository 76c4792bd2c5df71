// Stand-in for DOTween: real tweening of the shortcuts the game calls, ticked once a frame by a kept
// runner object, as DOTween's own component does. A tween takes its start value when it starts (after
// its delay) and moves to its end value over its duration with its ease.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	// OutQuad is the default.
	public enum Ease
	{
		/// <summary>
		/// Only three of DOTween's eases exist here, while DOTween's Ease has many more, such as
		/// Linear and OutBounce.
		/// </summary>
		OutQuad,
		InBack,
		InOutBack
	}

	public enum RotateMode
	{
		Fast,
		WorldAxisAdd
	}

	public class Tweener
	{
		internal readonly Component target;
		readonly float duration;
		readonly Func<Action<float>> begin;
		Action<float> apply;
		float delay, elapsed;
		int loops = 1;
		Ease ease;
		TweenCallback onComplete;
		internal bool killed;

		internal Tweener(Component target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			TweenRunner.Add(this);
		}

		// -1 repeats from the start for ever.
		public Tweener SetLoops(int loops) { this.loops = loops; return this; }

		public Tweener SetDelay(float delay) { this.delay = delay; return this; }

		public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

		// Runs once, after the last loop.
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		// True once finished.
		internal bool Tick(float deltaTime)
		{
			elapsed += deltaTime;
			if (elapsed < delay) return false;
			if (apply == null) apply = begin();
			float t = (elapsed - delay) / duration;
			bool done = loops >= 0 && t >= Math.Max(loops, 1);
			apply(Eased(done ? 1f : t - (float)Math.Floor(t)));
			if (done && onComplete != null) onComplete();
			return done;
		}

		float Eased(float t)
		{
			const float c1 = 1.70158f, c2 = c1 * 1.525f;
			switch (ease)
			{
				case Ease.InBack:
					return (c1 + 1f) * t * t * t - c1 * t * t;
				case Ease.InOutBack:
					return t < 0.5f
						? 2f * t * t * ((c2 + 1f) * 2f * t - c2)
						: (float)(Math.Pow(2f * t - 2f, 2) * ((c2 + 1f) * (t * 2f - 2f) + c2) + 2f) / 2f;
				default:
					return 1f - (1f - t) * (1f - t);
			}
		}
	}

	class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;
		readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween)
		{
			if (runner == null)
			{
				GameObject holder = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(holder);
				runner = holder.AddComponent<TweenRunner>();
			}
			runner.tweens.Add(tween);
		}

		internal static void Kill(Component target)
		{
			if (runner == null) return;
			foreach (Tweener t in runner.tweens.Where(t => t.target == target)) t.killed = true;
		}

		// A tween whose target has been destroyed is dropped.
		void Update()
		{
			foreach (Tweener t in tweens.ToList())
			{
				bool done = true;
				if (!t.killed && t.target) Player.Guard(() => done = t.Tick(Time.deltaTime));
				if (done || t.killed) tweens.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions
	{
		static Vector3 Lerp(Vector3 from, Vector3 to, float t) => from + (to - from) * t;

		static float Lerp(float from, float to, float t) => from + (to - from) * t;

		// An arc of the given power, landing on the end value after each of the jumps.
		static Vector3 Jump(Vector3 from, Vector3 to, float power, int jumps, float t) =>
			Lerp(from, to, t) + new Vector3(0f, power * Math.Abs((float)Math.Sin(Math.PI * jumps * t)), 0f);

		/// <summary>
		/// snapping is ignored here, while in DOTween true rounds each moved value to a whole
		/// number.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			new Tweener(target, duration, () => { Vector3 s = target.position; return t => target.position = Lerp(s, endValue, t); });

		public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				float s = target.position.x;
				return t => { Vector3 p = target.position; p.x = Lerp(s, endValue, t); target.position = p; };
			});

		public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				float s = target.position.y;
				return t => { Vector3 p = target.position; p.y = Lerp(s, endValue, t); target.position = p; };
			});

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () => { Vector3 s = target.localPosition; return t => target.localPosition = Lerp(s, endValue, t); });

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				float s = target.localPosition.x;
				return t => { Vector3 p = target.localPosition; p.x = Lerp(s, endValue, t); target.localPosition = p; };
			});

		/// <summary>
		/// snapping is ignored here as well, while DOTween rounds the values to whole numbers when
		/// it is true.
		/// </summary>
		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
			new Tweener(target, duration, () => { Vector3 s = target.position; return t => target.position = Jump(s, endValue, jumpPower, numJumps, t); });

		public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) =>
			new Tweener(target, duration, () => { Vector3 s = target.localPosition; return t => target.localPosition = Jump(s, endValue, jumpPower, numJumps, t); });

		// Fast turns each axis the short way to the end angles; WorldAxisAdd adds the angles.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			new Tweener(target, duration, () =>
			{
				Vector3 s = target.rotation.eulerAngles;
				Vector3 by = mode == RotateMode.WorldAxisAdd ? endValue : new Vector3(Short(endValue.x - s.x), Short(endValue.y - s.y), Short(endValue.z - s.z));
				return t => target.rotation = Quaternion.Euler(s + by * t);
			});

		static float Short(float angle) => ((angle % 360f) + 540f) % 360f - 180f;

		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			target.DOScale(new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () => { Vector3 s = target.localScale; return t => target.localScale = Lerp(s, endValue, t); });

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
			new Tweener(target, duration, () => { Color s = target.color; return t => target.color = Lerp(s, endValue, t); });

		public static Tweener DOColor(this Text target, Color endValue, float duration) =>
			new Tweener(target, duration, () => { Color s = target.color; return t => target.color = Lerp(s, endValue, t); });

		static Color Lerp(Color from, Color to, float t) =>
			new Color(Lerp(from.r, to.r, t), Lerp(from.g, to.g, t), Lerp(from.b, to.b, t), Lerp(from.a, to.a, t));

		public static Tweener DOOrthoSize(this Camera target, float endValue, float duration) =>
			new Tweener(target, duration, () => { float s = target.orthographicSize; return t => target.orthographicSize = Lerp(s, endValue, t); });

		// Stops the target's tweens without completing them.
		public static void DOKill(this Component target, bool complete = false) => TweenRunner.Kill(target);
	}
}
