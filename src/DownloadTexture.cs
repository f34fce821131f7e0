using UnityEngine;
using System.Collections;

/// <summary>
/// Simple example script showing how to download a texture and assign it to the UITexture on the same game object.
/// </summary>

[RequireComponent(typeof(UITexture))]
public class DownloadTexture : MonoBehaviour
{
	public string url = "http://www.yourwebsite.com/logo.png";
	public bool pixelPerfect = true;
	Texture2D mTex;

	/// <summary>
	/// Runs once when the component starts.
	/// </summary>
	IEnumerator Start ()
	{
		WWW www = new WWW(url);
		yield return www;

		mTex = www.texture;

		// A texture is assigned only when the download yields one.
		if (mTex != null)
		{
			UITexture ut = GetComponent<UITexture>();
			ut.mainTexture = mTex;
			if (pixelPerfect) ut.MakePixelPerfect();
		}
		www.Dispose();
	}

	void OnDestroy ()
	{
		// The downloaded texture is destroyed here because it outlives the component otherwise.
		if (mTex != null) Destroy(mTex);
	}
}
