/*
 * Shows two logos for two seconds each while scene 1 loads in the background, then switches to it.
 */
using UnityEngine;
using System.Collections;

public class WedgeLogo : MonoBehaviour {

    public GameObject[] logo;

	// Use this for initialization
	IEnumerator Start ()
    {
        AsyncOperation async = Application.LoadLevelAsync(1);
        // Activation is held, so the load can finish without switching scenes before the logos
        // end.
        async.allowSceneActivation = false;

        yield return new WaitForSeconds(2f);

        logo[0].SetActive(false);
        logo[1].SetActive(true);

        Camera.main.backgroundColor = Color.black;

        yield return new WaitForSeconds(2f);

        // A held load stops at 0.9 progress, so this waits for that point rather than 1.
        while(async.progress < 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }

        async.allowSceneActivation = true;
	}
}
