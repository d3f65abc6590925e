// Stand-in for LeanTween: a small working tween engine on the stand-in's frame clock, with only the
// tweens, eases and chain calls the game uses.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutQuad, easeSpring, easeInOutExpo, easeInExpo }

public class LTDescr
{
	internal GameObject target;
	internal Vector3 from, to;
	internal Action<Vector3> apply;
	internal float time, passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;
	internal bool loop;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setLoopClamp() { loop = true; return this; }

	internal float Eased(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case LeanTweenType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
			case LeanTweenType.easeInOutExpo:
				if (t <= 0 || t >= 1) return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
			case LeanTweenType.easeSpring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-5 * t)) * (1 - t);
			default: return t;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject go, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		var d = new LTDescr { target = go, from = from, to = to, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	static Vector3 X(float v) { return new Vector3(v, 0, 0); }

	public static LTDescr alpha(GameObject go, float to, float time)
	{
		var sprite = go.GetComponent<tk2dSprite>();
		// Only a tk2dSprite's color alpha is faded, and its start value is read once when the
		// tween is added. An object without one still runs the tween and its onComplete with
		// nothing changed, unlike LeanTween, which fades the object's renderer material.
		return Add(go, X(sprite != null ? sprite.color.a : 1f), X(to), time, v =>
		{
			if (sprite != null) { var c = sprite.color; c.a = v.x; sprite.color = c; }
		});
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		return Add(go, go.transform.position, to, time, v => go.transform.position = v);
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		return Add(go, go.transform.localPosition, to, time, v => go.transform.localPosition = v);
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		return Add(go, X(go.transform.localPosition.x), X(to), time, v => { var p = go.transform.localPosition; p.x = v.x; go.transform.localPosition = p; });
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		return Add(go, X(go.transform.localPosition.y), X(to), time, v => { var p = go.transform.localPosition; p.y = v.x; go.transform.localPosition = p; });
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		return Add(go, X(go.transform.position.y), X(to), time, v => { var p = go.transform.position; p.y = v.x; go.transform.position = p; });
	}

	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		return Add(go, X(go.transform.eulerAngles.z), X(to), time, v => { var e = go.transform.eulerAngles; e.z = v.x; go.transform.eulerAngles = e; });
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		return Add(go, go.transform.localScale, to, time, v => go.transform.localScale = v);
	}

	public static LTDescr scaleX(GameObject go, float to, float time)
	{
		return Add(go, X(go.transform.localScale.x), X(to), time, v => { var s = go.transform.localScale; s.x = v.x; go.transform.localScale = s; });
	}

	/// <summary>Stops the object's tweens where they are, without their onComplete.</summary>
	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.target == go || ReferenceEquals(d.target, go)); }

	internal static void Clear() { tweens.Clear(); }

	internal static void Tick(float deltaTime)
	{
		foreach (var d in tweens.ToList())
		{
			if (!tweens.Contains(d)) continue;
			if (!d.target) { tweens.Remove(d); continue; }
			d.passed += deltaTime;
			if (d.passed < d.time - 1e-5f)
			{
				float e = d.Eased(d.passed / d.time);
				d.apply(d.from + (d.to - d.from) * e);
			}
			else if (d.loop)
			{
				d.passed = 0;
				d.apply(d.from);
			}
			else
			{
				tweens.Remove(d);
				d.apply(d.to);
				try { d.onComplete?.Invoke(); }
				catch (Exception ex) { Debug.LogException(ex); }
			}
		}
	}
}
