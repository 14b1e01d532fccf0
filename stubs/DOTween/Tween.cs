// Stand-in for DOTween's Tween: a tween advanced on the engine's frames by DOTweenComponent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal static readonly List<Tween> live = new List<Tween>();
        private static DOTweenComponent runner;

        internal UnityEngine.Object target;
        internal string id;
        internal float duration, delay, delayLeft, position;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool playing = true, backwards, autoKill = true;
        private bool started;

        protected Tween(UnityEngine.Object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            if (!runner)
            {
                live.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            live.Add(this);
        }

        internal bool active { get { return live.Contains(this); } }

        /// <summary>Reads the start value from the target.</summary>
        internal abstract void Startup();

        /// <summary>Sets the target to the value at eased progress t (0 = start, 1 = end).</summary>
        internal abstract void Apply(float t);

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tween t in live.ToArray())
            {
                if (!t.target)
                {
                    live.Remove(t);
                }
                else if (t.playing)
                {
                    t.Advance(deltaTime);
                }
            }
        }

        internal static void PlayById(string id, bool restart)
        {
            foreach (Tween t in live.ToArray())
            {
                if (t.id == id)
                {
                    if (restart) t.Restart(); else t.PlayBackwards();
                }
            }
        }

        private void Advance(float dt)
        {
            if (backwards)
            {
                Goto(Math.Max(0, position - dt), false);
                playing = position > 0;
                return;
            }
            if (delayLeft > 0)
            {
                delayLeft -= dt;
                if (delayLeft > 0) return;
                dt = -delayLeft;
                delayLeft = 0;
            }
            bool end = position + dt >= duration;
            Goto(end ? duration : position + dt, end);
            if (!end) return;
            playing = false;
            if (onComplete != null) onComplete();
            if (autoKill && !playing) live.Remove(this);
        }

        private void Goto(float pos, bool end)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            position = pos;
            Apply(end ? 1 : duration > 0 ? Evaluate(ease, pos / duration) : 0);
        }

        internal void Rewind(bool includeDelay)
        {
            playing = false;
            delayLeft = includeDelay ? delay : 0;
            Goto(0, false);
        }

        internal void Restart()
        {
            Rewind(true);
            backwards = false;
            playing = true;
        }

        internal void PlayBackwards()
        {
            backwards = true;
            playing = true;
        }

        private static float Evaluate(Ease ease, float t)
        {
            float u = 1 - t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1 - u * u * u;
                case Ease.OutQuint: return 1 - u * u * u * u * u;
                case Ease.OutExpo: return 1 - (float)Math.Pow(2, -10 * t);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                // Every Ease not listed above falls back to OutQuad in this stub, while DOTween
                // computes each ease its own way.
                default: return 1 - u * u;
            }
        }
    }
}
