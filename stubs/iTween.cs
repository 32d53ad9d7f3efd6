// Stand-in for the iTween animation asset: ScaleTo and MoveTo tween scale or position x to the
// target, frame by frame, over "time" seconds or at "speed" units a second; pingPong goes back and
// forth for ever. Every ease is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }
	public enum EaseType { linear, easeOutBack }

	bool scale, pingPong;
	float from, to, duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale.x : target.transform.position.x;
		tween.to = Convert.ToSingle(args["x"]);
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : Math.Abs(tween.to - tween.from) / Convert.ToSingle(args["speed"]);
		tween.pingPong = Equals(args["loopType"], LoopType.pingPong);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float x = from + (to - from) * Math.Min(1, elapsed / duration);
		if (scale)
			transform.localScale.x = x;
		else
			transform.position.x = x;
		if (elapsed < duration)
			return;
		if (pingPong)
		{
			elapsed -= duration;
			(from, to) = (to, from);
		}
		else
			enabled = false;
	}
}
