/*
 * Pools one stage's clouds and scatters them along x. Init must run first to fill the pool,
 * InitPositionForClouds then shows and places every pooled cloud, and Release hides them again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cloud : MonoBehaviour {
	public GameObject[] nearObject;
	public GameObject[] farObject;
	List<Transform> spawnCloud;

	public float offset = 26f;
	public float gap = 8f;
	public float maxCount = 24f;

	public void Init(){
		spawnCloud = new List<Transform>();
		for(int i = 0; i<maxCount;i++){
			GameObject spawnObject = null;
			// Even slots take a near prefab and odd slots a far one; an empty array skips the
			// slot, so the pool can hold fewer than maxCount.
			if (i % 2 == 0){
				if(nearObject.Length>0)
					spawnObject = Instantiate(nearObject[Random.Range(0,nearObject.Length)]);
				else
					continue;
			}else{
				if(farObject.Length>0)
					spawnObject = Instantiate(farObject[Random.Range(0,farObject.Length)]);
				else
					continue;
			}
			spawnObject.transform.parent = transform;
			spawnCloud.Add(spawnObject.GetComponent<Transform>());
			spawnObject.SetActive(false);
		}
	}

	public void InitPositionForClouds(){
		List<int> random = new List<int>();
		int i = 0;
		// Retries random picks until each index appears once, giving a shuffled order.
		while (i<spawnCloud.Count) {
			int number = Random.Range(0,spawnCloud.Count);
			if(!random.Contains(number)){
				random.Add(number);
				i++;
			}
		}

		for(i = 0;i<spawnCloud.Count;i++){
			Transform cloud = spawnCloud[random[i]];
			cloud.gameObject.SetActive(true);
			Vector3 pos = cloud.position;
			// With defaults, i=3 gives 3*26=78 plus a jitter in [0,16).
			pos.x = Random.Range(0f,(i/2)*gap + gap) + i*offset;

			// Integer ranges exclude the top, so y is 5 to 9 or 8 to 14.
			if(i%2==0)
				pos.y = Random.Range(5,10);
			else
				pos.y = Random.Range(8,15);

			cloud.position = pos;
		}

	}

	public void Release(){
		for(int i = 0;i<spawnCloud.Count;i++){
			Transform cloud = spawnCloud[i];
			// Stops at the first inactive cloud, leaving later ones unchanged.
			if(!cloud.gameObject.activeSelf)
					return;
			cloud.gameObject.SetActive(false);
		}
	}
}
