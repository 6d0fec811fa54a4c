// Stand-in for DOTween (DG.Tweening): linear local moves stepped by the host's frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        Transform target;
        Vector3 from, to;
        bool started, onlyY;
        float duration, elapsed;
        TweenCallback onComplete;

        internal Tweener(Transform target, Vector3 to, float duration, bool onlyY)
        {
            this.target = target;
            this.to = to;
            this.duration = duration;
            this.onlyY = onlyY;
            running.Add(this);
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Moves every tween on by dt; one whose target is gone is dropped.</summary>
        internal static void StepAll(float dt)
        {
            foreach (var tween in running.ToList())
            {
                if (tween.target == null) { running.Remove(tween); continue; }
                if (!tween.started) { tween.from = tween.target.localPosition; tween.started = true; }
                tween.elapsed += dt;
                float t = tween.duration <= 0 ? 1 : System.Math.Min(1, tween.elapsed / tween.duration);
                var p = Vector3.Lerp(tween.from, tween.to, t);
                tween.target.localPosition = tween.onlyY ? new Vector3(tween.target.localPosition.x, p.y, tween.target.localPosition.z) : p;
                if (t < 1) continue;
                running.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, endValue, duration, false);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, new Vector3(0, endValue, 0), duration, true);
    }
}
