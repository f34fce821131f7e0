/*
 * Builds the level's tiles from a map resource and writes the current tiles back out in the layout
 * it reads. LoadMapData first returns every live tile to the pool, then creates each tile through
 * AddTile, which reuses a pooled tile or instantiates one under map. The current land and stage
 * from RecordManager choose each tile's materials. The instance is set in Awake, so callers need
 * it to have run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 맵 파일(Resources/Maps/*.bytes)을 읽어 타일을 깔고, 편집한 맵을 저장한다.
/// 형식: 타일 수(int), 타일마다 x, y(float) 다음에 TileInfo.SaveTileInfo 가 쓴 값.
/// </summary>
public class MapCreator : MonoBehaviour {
	
	public static MapCreator instance { get; private set; }
	
	public float startPosY;
	public float lastPosX;
	
	public Transform map;
	public GameObject tilePrefab;
	public Material hideBrickMaterial;
	public MaterialDB materialDB;
	
	public List<TileInfo> tiles = new List<TileInfo>();
	/// <summary>
	/// Inactive tiles kept for reuse; AddTile takes them from the end.
	/// </summary>
	private List<TileInfo> factory = new List<TileInfo>();
	
	void Awake() {
		instance = this;
	}
	
	public void LoadMapData(string mapName) {
		int land = RecordManager.instance.currentLand;
		int stage = RecordManager.instance.currentStage;
		BinaryReader br = new BinaryReader(new MemoryStream(Resources.Load<TextAsset>("Maps/" + mapName).bytes));
		
		// 이전 맵의 타일은 숨은 벽돌 없이 팩토리로 돌린다.
		foreach (TileInfo tile in tiles) {
			tile.FactoryInit();
			tile.gameObject.SetActive(false);
			factory.Add(tile);
		}
		tiles.Clear();
		map.position = Vector3.zero;
		
		int count = br.ReadInt32();
		for (int i = 0; i < count; i++) {
			TileInfo tile = AddTile(br.ReadSingle(), br.ReadSingle());
			bool[] haveLayer = new bool[2];
			for (int n = 0; n < 2; n++) {
				haveLayer[n] = br.ReadBoolean();
				// The style is read even when the layer is absent, which keeps the stream aligned
				// with the next field.
				int style = br.ReadInt32();
				if (haveLayer[n]) {
					tile.UpdateMaterial(land, stage, (TILELAYER)n, (TILESTYLE)style);
					tile.AddCollider((TILELAYER)n);
				}
			}
			// Hidden-brick data follows only when layer 1 exists with this style, so a writer must
			// use the same condition.
			if (haveLayer[1] && tile._tileStyle[1] == TILESTYLE.BRICK_HIDEBRICK_L) {
				HIDEBRICKSTYLE hideStyle = (HIDEBRICKSTYLE)br.ReadInt32();
				tile.UpdateHideBrick(hideStyle, new Vector3(br.ReadSingle(), br.ReadSingle(), 0));
			}
		}
		br.Close();
	}
	
	/// <summary>
	/// 팩토리에 남은 타일을 다시 쓰고, 없으면 새로 만든다.
	/// </summary>
	public TileInfo AddTile(float x, float y) {
		TileInfo tile;
		if (factory.Count > 0) {
			tile = factory[factory.Count - 1];
			factory.RemoveAt(factory.Count - 1);
			tile.gameObject.SetActive(true);
		} else {
			tile = Instantiate(tilePrefab).GetComponent<TileInfo>();
			// Only new tiles need parenting; pooled ones are still under map.
			tile.transform.parent = map;
		}
		tile.transform.localPosition = new Vector3(x, y, 0);
		tiles.Add(tile);
		return tile;
	}
	
	public void SaveMapData(string path) {
		FileStream fs = new FileStream(path, FileMode.Create);
		BinaryWriter bw = new BinaryWriter(fs);
		bw.Write(tiles.Count);
		foreach (TileInfo tile in tiles) {
			bw.Write(tile.transform.localPosition.x);
			bw.Write(tile.transform.localPosition.y);
			// Whatever this writes must match what the per-tile loop in LoadMapData reads.
			tile.SaveTileInfo(ref fs, ref bw);
		}
		bw.Close();
	}
	
	/// <summary>
	/// 숨은 벽돌이 함께 쓰는 재질을 그 스테이지 벽 색으로 바꾼다.
	/// </summary>
	public void UpdateHidebrickMaterialColor(int land, int stage) {
		hideBrickMaterial.color = materialDB.GetMaterial(land, stage, TILELAYER.BG, TILESTYLE.BRICK_WALL_C).color;
	}
}
