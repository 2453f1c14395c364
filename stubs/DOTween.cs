// Stand-in for DOTween, not the library: float tweens and sequences stepped by the Unity stand-in's
// frames through a kept object whose Update advances them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback();

	public enum Ease { Linear, InOutSine }

	public class Tween {
		internal object target;
		internal float elapsed, duration;
		internal Ease ease;
		internal Func<float> start;
		internal Action<float, float> apply;
		float from;

		public Tween SetEase(Ease e) {
			ease = e;
			return this;
		}

		/// <summary>
		/// Advances the tween; true once it has finished.
		/// </summary>
		internal virtual bool Step(float deltaTime) {
			if(elapsed == 0)
				from = start();
			elapsed += deltaTime;
			float k = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
			apply(from, ease == Ease.InOutSine ? (1 - (float)Math.Cos(Math.PI * k)) / 2 : k);
			return k >= 1;
		}
	}

	/// <summary>
	/// Plays its steps one after another; tweens joined into a step play together.
	/// </summary>
	public class Sequence : Tween {
		List<List<Tween>> steps = new List<List<Tween>>();
		int current;

		public Sequence Append(Tween t) {
			steps.Add(new List<Tween>());
			return Join(t);
		}

		public Sequence Join(Tween t) {
			if(steps.Count == 0)
				steps.Add(new List<Tween>());
			DOTween.active.Remove(t);
			steps.Last().Add(t);
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback) {
			return Append(new Tween { start = () => 0, apply = (f, k) => callback() });
		}

		internal override bool Step(float deltaTime) {
			for(; current < steps.Count; current++, deltaTime = 0)
				if(steps[current].Count(t => !t.Step(deltaTime)) > 0)
					return false;
			return true;
		}
	}

	public static class DOTween {
		internal static List<Tween> active = new List<Tween>();
		static Runner runner;

		class Runner : MonoBehaviour {
			void Update() {
				foreach(Tween t in active.ToArray())
					if(t.Step(Time.deltaTime))
						active.Remove(t);
			}
		}

		internal static T Play<T>(T t) where T : Tween {
			if(runner == null) {
				active.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			active.Add(t);
			return t;
		}

		public static Sequence Sequence() { return Play(new Sequence()); }
	}

	public static class ShortcutExtensions {
		public static Tween DOFloat(this Material material, float endValue, string property, float duration) {
			return DOTween.Play(new Tween {
				target = material,
				duration = duration,
				start = () => material.GetFloat(property),
				apply = (from, k) => material.SetFloat(property, from + (endValue - from) * k)
			});
		}

		public static void DOKill(this Component target) {
			DOTween.active.RemoveAll(t => t.target == (object)target);
		}
	}
}
