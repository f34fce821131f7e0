// Stand-in for iTween (the tween plug-in): MoveTo and ScaleTo really move or scale over time and
// then send oncomplete. Not iTween: written from the game's calls. See README.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three of iTween's ease types exist here; iTween defines many more.
	/// </summary>
	public enum EaseType { linear, easeInOutQuart, easeOutExpo }

	string tweenName;
	bool scale, islocal, ignoreTimeScale;
	float time = 1f, elapsed;
	EaseType easeType = EaseType.easeOutExpo;
	Vector3 from, to;
	string oncomplete;
	GameObject oncompletetarget;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	public static void StopByName(string name)
	{
		foreach (iTween tween in FindObjectsOfType<iTween>()) if (tween.tweenName == name) Destroy(tween);
	}

	/// <summary>A new tween of the same kind on an object replaces the one already running there.</summary>
	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		foreach (iTween old in target.GetComponents<iTween>()) if (old.scale == scale) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		Transform tr = target.transform;
		tween.scale = scale;
		tween.islocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.tweenName = (string)args["name"];
		if (args.ContainsKey("time")) tween.time = (float)args["time"];
		if (args.ContainsKey("easetype")) tween.easeType = (EaseType)args["easetype"];
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		tween.from = scale ? tr.localScale : tween.islocal ? tr.localPosition : tr.position;
		tween.to = args.ContainsKey("position") ? (Vector3)args["position"] : tween.from;
		// Only x, y and a whole position are read; iTween's z, delay and speed keys have no effect
		// in this stub.
		if (args.ContainsKey("x")) tween.to.x = (float)args["x"];
		if (args.ContainsKey("y")) tween.to.y = (float)args["y"];
	}

	void Update()
	{
		elapsed += ignoreTimeScale ? Time.frame : Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / time);
		Apply(t < 1f ? Vector3.Lerp(from, to, Ease(t)) : to);
		if (t < 1f) return;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}

	void Apply(Vector3 value)
	{
		if (scale) transform.localScale = value;
		else if (islocal) transform.localPosition = value;
		else transform.position = value;
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (t - 1f) * (t - 1f) * (t - 1f) * (t - 1f);
			case EaseType.easeOutExpo: return 1f - (float)System.Math.Pow(2, -10 * t);
			default: return t;
		}
	}
}
