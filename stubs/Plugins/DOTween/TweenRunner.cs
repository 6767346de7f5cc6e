// Part of DOTween's stand-in: the hidden component (on a DontDestroyOnLoad object made on first use) that
// advances every tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(t);
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && Equals(t.target, target))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            tweens.RemoveAll(t => !t.active);
            return n;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray()) t.Step(dt);
            tweens.RemoveAll(t => !t.active);
        }

        void OnDestroy()
        {
            if (runner == this) tweens.Clear();
        }
    }
}
