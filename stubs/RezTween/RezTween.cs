// Stand-in for the RezTween tween library: moves and scales that advance on the engine stand-in's
// frames, written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>An option for a tween; the strings "ease:backIn", "ease:backOut" and "ease:spring" set the ease.</summary>
public class RezTweenOptions
{
    internal Action<RezTween> apply;

    public static RezTweenOptions Delay(float seconds) => new RezTweenOptions { apply = t => t.delay = seconds };

    /// <summary>Repeats the tween count more times, or for ever with -1.</summary>
    public static RezTweenOptions Repeat(int count) => new RezTweenOptions { apply = t => t.repeat = count };

    /// <summary>Each repeat runs back the other way.</summary>
    public static RezTweenOptions Yoyo(bool yoyo) => new RezTweenOptions { apply = t => t.yoyo = yoyo };
}

public class RezTween
{
    static readonly List<RezTween> tweens = new List<RezTween>();
    static GameObject runner;

    public Action OnComplete;
    internal float delay;
    internal int repeat;
    internal bool yoyo;
    readonly GameObject target;
    readonly bool scale;
    readonly Vector3 from, to;
    readonly float duration;
    readonly string ease = "linear";
    float time;
    bool back, paused;

    RezTween(GameObject target, bool scale, Vector3 from, Vector3 to, float duration, object[] options)
    {
        (this.target, this.scale, this.from, this.to, this.duration) = (target, scale, from, to, duration);
        foreach (var option in options)
        {
            if (option is RezTweenOptions o) o.apply(this);
            else if (option is string s && s.StartsWith("ease:")) this.ease = s.Substring(5);
        }
        // Tweens run on an object of the scene, so that loading another scene ends them.
        if (runner == null)
        {
            tweens.Clear();
            runner = new GameObject("RezTween");
            runner.AddComponent<Runner>();
        }
        tweens.Add(this);
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            foreach (var t in tweens.ToArray()) t.Advance(Time.deltaTime);
        }
    }

    public static RezTween MoveTo(GameObject target, float duration, string properties, params object[] options)
    {
        Vector3 p = target.transform.localPosition;
        return new RezTween(target, false, p, Parse(p, properties), duration, options);
    }

    /// <summary>Jumps to the given position and moves back to where the object was.</summary>
    public static RezTween MoveFrom(GameObject target, float duration, string properties, params object[] options)
    {
        Vector3 p = target.transform.localPosition;
        target.transform.localPosition = Parse(p, properties);
        return new RezTween(target, false, target.transform.localPosition, p, duration, options);
    }

    public static RezTween ScaleTo(GameObject target, float duration, float scale, params object[] options) =>
        new RezTween(target, true, target.transform.localScale, Vector3.one * scale, duration, options);

    public static RezTween ScaleFrom(GameObject target, float duration, float scale, params object[] options)
    {
        Vector3 s = target.transform.localScale;
        target.transform.localScale = Vector3.one * scale;
        return new RezTween(target, true, Vector3.one * scale, s, duration, options);
    }

    public static RezTween DelayedCall(float delay, Action action) =>
        new RezTween(null, false, default, default, 0, new object[] { RezTweenOptions.Delay(delay) }) { OnComplete = action };

    public void Pause() => this.paused = true;

    /// <summary>Starts again from the beginning.</summary>
    public void Restart()
    {
        (this.time, this.back, this.paused) = (0, false, false);
        if (!tweens.Contains(this)) tweens.Add(this);
    }

    /// <summary>"x:1 y:-2.5" sets those axes of the position, in the form of GameUtil.SetLocalPosition.</summary>
    static Vector3 Parse(Vector3 v, string properties)
    {
        foreach (string p in properties.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] split = p.Split(':');
            float f = float.Parse(split[1]);
            if (split[0] == "x") v.x = f;
            else if (split[0] == "y") v.y = f;
            else if (split[0] == "z") v.z = f;
        }
        return v;
    }

    void Advance(float deltaTime)
    {
        if (this.paused) return;
        if (!(this.target is null) && this.target == null)
        {
            tweens.Remove(this);
            return;
        }
        this.time += deltaTime;
        if (this.time < this.delay) return;
        float t = this.duration > 0 ? (this.time - this.delay) / this.duration : 1;
        if (t >= 1 && this.repeat != 0)
        {
            if (this.repeat > 0) this.repeat--;
            this.time -= this.duration;
            if (this.yoyo) this.back = !this.back;
            t -= 1;
        }
        else if (t >= 1)
        {
            this.Apply(1);
            tweens.Remove(this);
            this.OnComplete?.Invoke();
            return;
        }
        this.Apply(t);
    }

    void Apply(float t)
    {
        if (this.target is null) return;
        if (this.back) t = 1 - t;
        Vector3 v = this.from + (this.to - this.from) * Ease(this.ease, t);
        if (this.scale) this.target.transform.localScale = v;
        else this.target.transform.localPosition = v;
    }

    static float Ease(string ease, float t)
    {
        const float c1 = 1.70158f, c3 = c1 + 1;
        switch (ease)
        {
            case "backIn": return c3 * t * t * t - c1 * t * t;
            case "backOut": return 1 + c3 * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
            // Overshoots and settles in shrinking swings.
            case "spring": return 1 - (float)(Math.Cos(t * 4.5 * Math.PI) * Math.Exp(-6 * t));
            default: return t;
        }
    }
}

public static class RezTweenExtensions
{
    public static RezTween MoveTo(this GameObject target, float duration, string properties, params object[] options) =>
        RezTween.MoveTo(target, duration, properties, options);

    public static RezTween ScaleTo(this GameObject target, float duration, float scale, params object[] options) =>
        RezTween.ScaleTo(target, duration, scale, options);
}
