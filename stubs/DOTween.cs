// Stand-in for DOTween (DG.Tweening): DOScale tweens a transform's localScale over its duration,
// after its delay, driven by the player loop's frames in scaled time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Tweener tween = new Tweener { target = target, to = new Vector3(endValue, endValue, endValue), duration = duration };
            Tweener.tweens.Add(tween);
            return tween;
        }
    }

    public class Tweener
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal Transform target;
        internal Vector3 from, to;
        internal float duration, delay, elapsed = -1;

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
                if (tween.target == null || tween.Step(deltaTime))
                    tweens.Remove(tween);
        }

        // The start value is taken when the delay has passed; true once the tween is done.
        private bool Step(float deltaTime)
        {
            if (elapsed < 0)
            {
                delay -= deltaTime;
                if (delay > 0)
                    return false;
                from = target.localScale;
                elapsed = 0;
            }
            else
                elapsed += deltaTime;
            float t = duration <= 0 ? 1 : System.Math.Min(elapsed / duration, 1);
            target.localScale = from + (to - from) * t;
            return t >= 1;
        }
    }
}
