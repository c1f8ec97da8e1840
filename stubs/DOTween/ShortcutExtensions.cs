// Stand-in for DOTween's DG.Tweening shortcut extensions (plug-in not available here): the
// DOScale/DOMove/DOPath/DOColor tweens, OnComplete and DOKill that the game calls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            // Every tween in this file interpolates linearly, whereas DOTween applies its default
            // OutQuad ease unless SetEase is called.
            return TweenRunner.Add(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = from + (endValue - from) * t;
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return TweenRunner.Add(target, duration, () =>
            {
                Vector3 from = target.position;
                return t => target.position = from + (endValue - from) * t;
            });
        }

        // Moves the world position from where it is through every waypoint in straight segments at
        // constant speed; path type, mode and resolution make no difference for straight segments.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            Vector3[] waypoints = (Vector3[])path.Clone();
            return TweenRunner.Add(target, duration, () =>
            {
                var points = new Vector3[waypoints.Length + 1];
                points[0] = target.position;
                waypoints.CopyTo(points, 1);
                var lengths = new float[points.Length];
                for (int i = 1; i < points.Length; i++)
                {
                    lengths[i] = lengths[i - 1] + (points[i] - points[i - 1]).magnitude;
                }
                float total = lengths[points.Length - 1];
                return t =>
                {
                    if (total <= 0f || t >= 1f)
                    {
                        target.position = points[points.Length - 1];
                        return;
                    }
                    // Distance along the path grows in step with t, so speed stays constant
                    // instead of following DOTween's default ease.
                    float d = t * total;
                    int seg = 1;
                    while (seg < points.Length - 1 && lengths[seg] < d)
                    {
                        seg++;
                    }
                    float segLength = lengths[seg] - lengths[seg - 1];
                    float f = segLength <= 0f ? 1f : (d - lengths[seg - 1]) / segLength;
                    target.position = points[seg - 1] + (points[seg] - points[seg - 1]) * f;
                };
            });
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            return TweenRunner.Add(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = new Color(
                    from.r + (endValue.r - from.r) * t,
                    from.g + (endValue.g - from.g) * t,
                    from.b + (endValue.b - from.b) * t,
                    from.a + (endValue.a - from.a) * t);
            });
        }

        // Stops every tween on this target.
        public static int DOKill(this Component target)
        {
            // This stub takes no complete flag; DOTween's DOKill also accepts one that moves the
            // tweens to their end before killing them.
            return TweenRunner.Kill(target);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
