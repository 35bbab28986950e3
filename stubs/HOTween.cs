// Stand-in for the HOTween tweening library: a small tweener on game time. To tweens a named
// Vector3 property of its target after a delay with one of eight eases, then calls OnComplete;
// Sequence plays appended tweens one after another, looping with Restart or Yoyo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType {
		Linear,
		EaseOutBack,
		EaseInBack,
		EaseOutElastic,
		EaseOutExpo,
		EaseInExpo,
		EaseOutBounce,
		EaseOutCirc
	}

	public enum LoopType {
		Restart,
		Yoyo
	}

	public class TweenParms {
		internal string property;
		internal Vector3 endValue;
		internal EaseType ease;
		internal float delay;
		internal Action onComplete;

		public TweenParms Prop(string propertyName, Vector3 endValue) {
			property = propertyName;
			this.endValue = endValue;
			return this;
		}

		public TweenParms Ease(EaseType easeType) {
			ease = easeType;
			return this;
		}

		public TweenParms Delay(float delay) {
			this.delay = delay;
			return this;
		}

		public TweenParms OnComplete(Action function) {
			onComplete = function;
			return this;
		}
	}

	public abstract class Tween {
		internal float elapsed;

		// Moves the tween on by dt; true once it has ended.
		internal abstract bool update(float dt);
	}

	public class Tweener : Tween {
		internal object target;
		internal float duration;
		internal TweenParms parms;
		private PropertyInfo property;
		private Vector3? startValue;

		internal bool targetGone {
			get { return target is UnityEngine.Object o && o == null; }
		}

		// Sets the value at time t of the tween; the start value is read on the first call.
		internal void apply(float t) {
			property = property ?? target.GetType().GetProperty(parms.property);
			startValue = startValue ?? (Vector3)property.GetValue(target);
			float e = duration <= 0 || t >= duration ? 1 : HOTween.ease(parms.ease, t / duration);
			property.SetValue(target, startValue.Value + (parms.endValue - startValue.Value) * e);
		}

		internal override bool update(float dt) {
			if (targetGone) {
				return true;
			}
			elapsed += dt;
			if (elapsed < parms.delay - 1e-6f) {
				return false;
			}
			apply(elapsed - parms.delay);
			if (elapsed - parms.delay < duration - 1e-6f) {
				return false;
			}
			parms.onComplete?.Invoke();
			return true;
		}
	}

	public class SequenceParms {
		internal int loops = 1;
		internal LoopType loopType;

		// -1 loops forever.
		public SequenceParms Loops(int loops, LoopType loopType) {
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}
	}

	public class Sequence : Tween {
		private SequenceParms parms;
		private List<Tweener> items = new List<Tweener>();

		public Sequence(SequenceParms parms) {
			this.parms = parms;
		}

		public void Append(Tweener tweener) {
			HOTween.running.Remove(tweener);
			items.Add(tweener);
		}

		public void Play() {
			if (!HOTween.running.Contains(this)) {
				HOTween.running.Add(this);
			}
		}

		// Every tween that has begun by the point reached stands at its own time; a Yoyo loop
		// runs backwards every second time.
		internal override bool update(float dt) {
			items.RemoveAll(t => t.targetGone);
			float total = items.Sum(t => t.duration);
			if (total <= 0) {
				return true;
			}
			elapsed += dt;
			int loop = (int)(elapsed / total);
			bool ended = parms.loops >= 0 && loop >= parms.loops;
			float point = ended ? total : elapsed - loop * total;
			if (parms.loopType == LoopType.Yoyo && loop % 2 == 1 && !ended) {
				point = total - point;
			}
			float offset = 0;
			foreach (Tweener t in items) {
				if (point >= offset) {
					t.apply(Math.Min(point - offset, t.duration));
				}
				offset += t.duration;
			}
			return ended;
		}
	}

	public static class HOTween {
		internal static List<Tween> running = new List<Tween>();

		public static Tweener To(object target, float duration, TweenParms parms) {
			Tweener tweener = new Tweener { target = target, duration = duration, parms = parms };
			running.Add(tweener);
			return tweener;
		}

		public static void Kill() {
			running.Clear();
		}

		// Once a frame, from the engine.
		internal static void update(float dt) {
			foreach (Tween t in running.ToList()) {
				if (running.Contains(t) && t.update(dt)) {
					running.Remove(t);
				}
			}
		}

		internal static float ease(EaseType type, float t) {
			const float back = 1.70158f;
			switch (type) {
			case EaseType.EaseOutBack:
				t -= 1;
				return t * t * ((back + 1) * t + back) + 1;
			case EaseType.EaseInBack:
				return t * t * ((back + 1) * t - back);
			case EaseType.EaseOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
			case EaseType.EaseOutExpo:
				return (float)(1 - Math.Pow(2, -10 * t));
			case EaseType.EaseInExpo:
				return t == 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
			case EaseType.EaseOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d) {
					return n * t * t;
				} else if (t < 2 / d) {
					t -= 1.5f / d;
					return n * t * t + 0.75f;
				} else if (t < 2.5 / d) {
					t -= 2.25f / d;
					return n * t * t + 0.9375f;
				}
				t -= 2.625f / d;
				return n * t * t + 0.984375f;
			case EaseType.EaseOutCirc:
				return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			default:
				return t;
			}
		}
	}
}
