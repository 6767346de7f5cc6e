// Stand-in for DOTween (DG.Tweening): a tween moves a value from where it is when the tween starts to its end
// value over game time (UnityEngine.Time.deltaTime), easing it, and calls its callbacks. Tweens play as soon as
// they are made and are killed when complete, as DOTween's defaults do.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // A tween eases out unless it is set Linear.
    public enum Ease
    {
        Linear,
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool linear;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal bool playing = true;
        internal bool active = true;
        bool started;

        // Reads the start value and returns what sets the value for an eased position 0..1.
        readonly Func<Action<float>> setup;
        Action<float> apply;

        internal Tween(object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
            TweenRunner.Add(this);
        }

        internal bool TargetGone
        {
            get
            {
                UnityEngine.Object o = target as UnityEngine.Object;
                return (object)o != null && o == null;
            }
        }

        // Advances by dt seconds; false once the tween is killed.
        internal bool Step(float dt)
        {
            if (!active) return false;
            if (!playing) return true;
            if (TargetGone) { active = false; return false; }
            elapsed += dt;
            Goto(elapsed >= duration ? 1f : elapsed / duration);
            if (active && elapsed >= duration) Finish();
            return active;
        }

        void Goto(float t)
        {
            if (!started)
            {
                started = true;
                apply = setup();
            }
            apply(Evaluate(t));
            Call(onUpdate);
        }

        float Evaluate(float t)
        {
            if (linear) return t;
            return -t * (t - 2f);
        }

        void Finish()
        {
            active = false;
            Call(onComplete);
        }

        internal void Complete()
        {
            if (!active) return;
            if (TargetGone) { active = false; return; }
            elapsed = duration;
            Goto(1f);
            if (active) Finish();
        }

        internal void Kill(bool complete)
        {
            if (complete) Complete();
            active = false;
        }

        static void Call(TweenCallback cb)
        {
            if (cb != null) cb();
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration, Func<Action<float>> setup) : base(target, duration, setup) { }
    }
}
