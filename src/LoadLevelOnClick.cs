using UnityEngine;

/// <summary>
/// Load the specified level on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
	public string levelName;

	void OnClick ()
	{
		// An empty or null level name makes the click do nothing.
		if (!string.IsNullOrEmpty(levelName))
			Application.LoadLevel(levelName);
	}
}
