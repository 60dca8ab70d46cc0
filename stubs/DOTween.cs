// Stand-in for the DOTween plug-in (DG.Tweening): linear tweens run by the frame loop from a
// hidden object, each calling onComplete once at its end.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		public TweenCallback onComplete;
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Action<float> apply;
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localPosition;
			return DOTweenComponent.Add(target, duration, t => target.localPosition = from + (endValue - from) * t);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return DOTweenComponent.Add(target, duration, t => target.localScale = from + (endValue - from) * t);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(Vector3.one * endValue, duration);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			float from = target.color.a;
			return DOTweenComponent.Add(target, duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * t));
		}
	}

	class DOTweenComponent : MonoBehaviour
	{
		static DOTweenComponent instance;
		readonly List<Tweener> tweens = new List<Tweener>();

		internal static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
		{
			if (!instance)
				instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
			var tween = new Tweener { target = target, duration = duration, apply = apply };
			instance.tweens.Add(tween);
			return tween;
		}

		// A tween whose target is destroyed is dropped.
		void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
			{
				if (!tween.target)
				{
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += Time.deltaTime;
				// Progress is linear here, while DOTween's default ease is OutQuad. So values in
				// the middle of a tween differ from the plug-in, though the end values match.
				tween.apply(Math.Min(1, tween.elapsed / tween.duration));
				if (tween.elapsed >= tween.duration)
				{
					tweens.Remove(tween);
					if (tween.onComplete != null)
						tween.onComplete();
				}
			}
		}
	}
}
