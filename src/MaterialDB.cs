using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 타일 재질. 그림이 없어서 키마다 빈 재질 하나를 만들어 돌려준다.
/// </summary>
public class MaterialDB : MonoBehaviour {
	
	private Dictionary<string, Material> materials = new Dictionary<string, Material>();
	
	public Material GetMaterial(int land, int stage, TILELAYER layer, TILESTYLE tileStyle) {
		string key = "Land" + land + "_Stage" + stage + "_" + layer + "_" + (int)tileStyle;
		Material mt;
		if (!materials.TryGetValue(key, out mt)) {
			mt = new Material(Shader.Find("Sprites/Default"));
			mt.name = key;
			materials[key] = mt;
		}
		return mt;
	}
}
