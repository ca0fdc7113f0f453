// Stand-in for the LeanTween tween library: value tweens only, advanced by the host through LeanTween.update once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutSine }

public class LTDescr
{
	internal Action<float> setter;
	internal float from;
	internal float to;
	internal float time;
	internal float delay;
	internal float elapsed;

	// Only easeOutSine Is Played
	public LTDescr setEase(LeanTweenType pEase)
	{
		return this;
	}

	public LTDescr setDelay(float pDelay)
	{
		delay = pDelay;
		return this;
	}
}

public static class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject pGameObject, Action<float> pSetter, float pFrom, float pTo, float pTime)
	{
		LTDescr tween = new LTDescr { setter = pSetter, from = pFrom, to = pTo, time = pTime };
		tweens.Add(tween);
		return tween;
	}

	// Eases Out Along A Sine Once The Delay Has Passed; A Tween Is Dropped After It Gave Its End Value
	public static void update(float pDeltaTime)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			tween.elapsed += pDeltaTime;
			if (tween.elapsed < tween.delay)
				continue;
			float t = Math.Min(tween.elapsed - tween.delay, tween.time);
			tween.setter((float)(tween.from + (tween.to - tween.from) * Math.Sin(t / tween.time * Math.PI / 2)));
			if (t >= tween.time)
				tweens.Remove(tween);
		}
	}
}
