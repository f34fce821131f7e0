/*
 * Quits the app when a text at url, fetched on enable or on losing focus while online, starts with
 * "key" and carries status 0.
 */
using UnityEngine;
using System.Collections;

public class CheckExcuteApp : MonoBehaviour {

	public string url;

	void OnApplicationFocus(bool focusStatus)
	{
		if(focusStatus==false)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
				return;
			StartCoroutine(CheckApp());
		}
	}

	void OnEnable()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
			return;

		StartCoroutine(CheckApp());
	}

	IEnumerator CheckApp()
	{
		yield return null;
		WWW www = new WWW(url);
		yield return www;

		string check = www.text;
		if(check.Substring(0,3)!="key")
			yield break;
		
		// Reads the character after "key" and one separator, so "key:0" quits and "key:1" does
		// nothing.
		int status =  int.Parse(check.Substring(4,1));

		if(status==0)
			Application.Quit();
	}
}
