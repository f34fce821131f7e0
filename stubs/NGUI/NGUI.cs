// Stand-in for NGUI (the UI plug-in): widgets keep their state, tweens really play, Localization
// reads Resources/Localization.txt. Not NGUI: written from the game's calls. See README.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

/// <summary>Plays from 0 to 1 on real time while enabled; each end of a play calls the finished callbacks.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	int direction = 1;
	List<Action> onFinished = new List<Action>();

	public void AddOnFinished(Action callback) { onFinished.Add(callback); }
	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.frame / duration);
		Sample(tweenFactor);
		if (tweenFactor == (direction > 0 ? 1f : 0f))
		{
			enabled = false;
			foreach (Action callback in onFinished.ToArray()) callback();
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float factor) { GetComponent<UIWidget>().color = Color.Lerp(from, to, factor); }
}

/// <summary>What the last touch was over; the host sets these.</summary>
public class UICamera : MonoBehaviour
{
	public static bool isOverUI;
	public static Vector3 lastWorldPosition;
	public static RaycastHit lastHit;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static void Destroy(UnityEngine.Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}
}

/// <summary>The host sends OnDragDropRelease when an item is dropped.</summary>
public class UIDragDropItem : MonoBehaviour
{
	/// <summary>A drop on nothing that takes the item leaves it where it was dropped.</summary>
	protected virtual void OnDragDropRelease(GameObject surface) { }
}

public static class Localization
{
	static Dictionary<string, string> dictionary;

	/// <summary>NGUI's CSV: a KEY,English header, then a key and its text a line. An unknown key gives the key.</summary>
	public static string Get(string key)
	{
		if (dictionary == null)
		{
			dictionary = new Dictionary<string, string>();
			string[] lines = Resources.Load<TextAsset>("Localization").text.Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				int comma = lines[i].IndexOf(',');
				if (comma > 0) dictionary[lines[i].Substring(0, comma)] = lines[i].Substring(comma + 1).TrimEnd('\r');
			}
		}
		string value;
		return dictionary.TryGetValue(key, out value) ? value : key;
	}
}
