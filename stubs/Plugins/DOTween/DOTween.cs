// Part of DOTween's stand-in: DOTween.To, the settings/control extensions and the shortcut DO* methods that
// the game calls.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(System.Func<float> getter, System.Action<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                float from = getter();
                return p => setter(from + (endValue - from) * p);
            });
        }
    }

    public static class TweenMethods
    {
        /// <summary>
        /// Only whether the ease is Linear is kept; any other ease plays as the stub's single
        /// ease-out curve, unlike DOTween, which gives each Ease value its own curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.linear = ease == Ease.Linear; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T Play<T>(this T t) where T : Tween { if (t.active) t.playing = true; return t; }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return p => target.position = Snap(from + (endValue - from) * p, snapping);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.x;
                return p =>
                {
                    Vector3 v = target.localPosition;
                    v.x = from + (endValue - from) * p;
                    target.localPosition = v;
                };
            });
        }

        // Each euler axis takes the shorter way round.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.rotation.eulerAngles;
                Vector3 change = new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
                return p => target.rotation = Quaternion.Euler(from + change * p);
            });
        }

        // Rotates by byValue in world space, adding each step's difference so that other rotations blend in.
        public static Tweener DOBlendableRotateBy(this Transform target, Vector3 byValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 done = Vector3.zero;
                return p =>
                {
                    Vector3 now = byValue * p;
                    target.rotation = Quaternion.Euler(now - done) * target.rotation;
                    done = now;
                };
            });
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenRunner.KillTarget(target, complete);
        }

        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(System.MathF.Round(v.x), System.MathF.Round(v.y), System.MathF.Round(v.z)) : v;
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return p => target.anchoredPosition = from + (endValue - from) * p;
            });
        }
    }
}
