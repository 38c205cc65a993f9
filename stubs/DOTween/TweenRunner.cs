// Stand-in for the hidden updater that DOTween, LeanTween and iTween each keep in a scene: one MonoBehaviour here runs all three stand-ins' tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[Tweens]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(t);
        }

        // Live tweens (not inside a sequence) that match.
        internal static List<Tween> Find(Predicate<Tween> match)
        {
            return instance == null ? new List<Tween>() : instance.tweens.FindAll(t => t.active && t.owner == null && !t.Dead && match(t));
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                try { t.Tick(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e)
                {
                    t.active = false;
                    EngineHost.Report(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }
    }
}
