using System.Collections;
using UnityEngine;

/// <summary>
/// UITextureにテクスチャをダウンロードして表示する
/// </summary>
public class UIDownloadTexture : MonoBehaviour {

	/// <summary>
	/// ダウンロードするURL
	/// </summary>
	[SerializeField] private string _URL;

    public GameObject[] gameObjs;

	/// <summary>
	/// ダウンロードしたテクスチャ
	/// </summary>
	private Texture2D _texture;

	/// <summary>
	/// テクスチャを表示するUITextures
	/// </summary>
	public UITexture targetTexture;

    public GameObject mainObject;

	/// <summary>
	/// ピクセルパーフェクトの設定をするかどうか
	/// </summary>
	[SerializeField] private bool _pixcelPerfect = true;

    public bool alreadyShow = false;
    public bool isReady = false;

	/// <summary>
	/// テクスチャの再読み込みが必要な時はこれを呼ぶ
	/// </summary>
	public void Reload()
	{
		// String-based start and stop, so Reload cancels a download that is still running before
		// starting a new one.
		StopCoroutine ("Load");
		StartCoroutine ("Load");
	}

	/// <summary>
	/// テクスチャを読み込みUIに表示するコルーチン
	/// </summary>
	private IEnumerator Load()
	{
        // With no URL there is nothing to download; setting URL starts the load again.
        if (string.IsNullOrEmpty(_URL))
        {
            yield break;
        }

		WWW www = new WWW(_URL);
		yield return www;

		// On an error isReady stays false and the texture is left unchanged.
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			www.Dispose();
			yield break;
		}

		_texture = www.texture;

		// テクスチャの読み込みに成功したらUIに表示する
		if (_texture != null) 
        {
            isReady = true;
			targetTexture.mainTexture = _texture;
			if (_pixcelPerfect) 
            {
				targetTexture.MakePixelPerfect ();
			}
		}

		www.Dispose();
	}

	/// <summary>
	/// ダウンロードするテクスチャのURLをセットする
	/// </summary>
	/// <value>The URL.</value>
	public string URL 
    {
		set 
        {
			_URL = value;
			// テクスチャの再読み込みが必要なのでReloadをコールしておく
			Reload ();
		}

		get 
        {
			return _URL;
		}
	}

    public void CloseNewGameLink()
    {
        mainObject.SetActive(false);
    }

    /// <summary>
    /// Shows the link only once per instance; afterwards IsReady always returns false.
    /// </summary>
    public void ActiveNewGameLink()
    {
        if(alreadyShow) 
        {
            return;
        }
        mainObject.SetActive(true);
        alreadyShow = true;
        isReady = false;

        
    }

    public bool IsReady()
    {
        if(alreadyShow) 
        {
            return false;
        }

        return isReady;
    }
}
