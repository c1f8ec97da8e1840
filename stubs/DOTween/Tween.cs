// Stand-in for DOTween's DG.Tweening.Tween/Tweener (plug-in not available here): a tween that
// advances with the engine's frame loop, interpolates linearly and fires OnComplete once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        internal Component target;
        internal float duration;
        internal float elapsed;
        internal bool killed;
        internal TweenCallback onComplete;
        internal abstract void Apply(float t);
    }

    public class Tweener : Tween
    {
        // Start values are read on the first tick, like a tween that auto-plays on the next update.
        readonly Func<Action<float>> startup;
        Action<float> setter;

        internal Tweener(Component target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
        }

        internal override void Apply(float t)
        {
            if (setter == null)
            {
                setter = startup();
            }
            setter(t);
        }
    }

    // Runs every live tween once per EngineLoop.Ticked with Time.deltaTime.
    internal static class TweenRunner
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Component target, float duration, Func<Action<float>> startup)
        {
            var tween = new Tweener(target, duration, startup);
            tweens.Add(tween);
            // Re-subscribing keeps exactly one handler even if the engine reset its event.
            EngineLoop.Ticked -= Tick;
            EngineLoop.Ticked += Tick;
            return tween;
        }

        internal static int Kill(Component target)
        {
            int count = 0;
            foreach (var tween in tweens.ToArray())
            {
                if (tween.killed || !ReferenceEquals(tween.target, target))
                {
                    continue;
                }
                count++;
                tween.killed = true;
                tweens.Remove(tween);
            }
            return count;
        }

        static void Tick()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.killed)
                {
                    continue;
                }
                if (tween.target == null)
                {
                    tween.killed = true;
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                try
                {
                    if (tween.elapsed >= tween.duration - 1e-4f)
                    {
                        Finish(tween);
                    }
                    else
                    {
                        tween.Apply(tween.elapsed / tween.duration);
                    }
                }
                catch (Exception ex)
                {
                    // A failing tween or callback is dropped and reported; the others keep running.
                    tween.killed = true;
                    tweens.Remove(tween);
                    EngineLoop.Report(ex);
                }
            }
        }

        static void Finish(Tween tween)
        {
            tween.Apply(1f);
            tween.killed = true;
            tweens.Remove(tween);
            if (tween.onComplete != null)
            {
                tween.onComplete();
            }
        }
    }
}
