/*
 * Manages one map tile built from up to two child layers cloned from baseLayer, indexed by the
 * TILELAYER value, plus an optional hidden-brick child. UpdateMaterial creates a layer on demand
 * and records its material and style. AddCollider then reads that style to attach a sized
 * BoxCollider2D and the style's behaviour components, so it must run after UpdateMaterial.
 * SaveTileInfo writes the layer state to a binary stream, and FactoryInit tears everything down so
 * a pooled tile can be rebuilt.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class TileInfo : MonoBehaviour {
	
	public MaterialDB materialDB;
	
	public GameObject baseLayer;
	public GameObject hideBrick;
	public Transform hideTransform;
	
	/// <summary>
	/// Collider of the layer most recently given one by AddCollider; each call overwrites it.
	/// </summary>
	private BoxCollider2D bx;
	/// <summary>
	/// Collider under the current hide brick, switched between solid and trigger by
	/// HideBrickProcess and ResetHideBrick.
	/// </summary>
	private BoxCollider2D hideBrickBx;
	
	public bool isAirBrick;
	
	// 레이어. 0 = baLayer, 1 = obstacle
	private GameObject[] tileLayer = new GameObject[2];
	private Renderer[] _tileRenderer = new Renderer[2];
	public TILESTYLE[] _tileStyle = new TILESTYLE[2];
	
	public HIDEBRICKSTYLE hideBrickStyle = HIDEBRICKSTYLE.H_3;
	
	private Hashtable hash = new Hashtable();

	void OnEnable() {
	}
	
	IEnumerator CheckUpdate() {
		while(true) {
			if(bx.enabled) {
				if(transform.position.x < -20f || transform.position.x > 20f) {
					bx.enabled = false;
				} else {
					bx.enabled = true;
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}
	
	/// <summary>
	/// 타일 이미지를 업데이트 한다.
	/// </summary>
	public void UpdateMaterial(int land, int stage, TILELAYER layer, TILESTYLE tileStyle) {
		CheckRenderer(layer);
		SetRenderer(land, stage, layer, tileStyle);
	}
	
	public void UpdateHideBrick(HIDEBRICKSTYLE hBrickStyle, Vector3 localPos) {
		if (hideTransform != null) {
			// Any previous hide brick is replaced, so a tile holds at most one.
			Destroy(hideTransform.gameObject);
		}
		hideBrickStyle = hBrickStyle;
		GameObject bF = Instantiate(hideBrick);

		hideTransform = bF.transform;
		hideTransform.parent = transform;
		hideTransform.localPosition = localPos;
		
		HideBrick hb = hideTransform.GetComponent<HideBrick>();
		// The outer prefab's HideBrick component picks the variant for the style, and that variant
		// is cloned as a child at the holder's origin.
		GameObject g = Instantiate(hb.GetHideBrick(hBrickStyle));
		g.transform.parent = hideTransform;
		g.transform.localPosition = Vector3.zero;

		hideBrickBx = hideTransform.GetComponentInChildren<BoxCollider2D>();
	}
	
	/// <summary>
	/// 충돌체를 켜준다.
	/// </summary>
	public void AddCollider(TILELAYER layer) {
		int n = (int)layer;
		
		if (tileLayer[n] == null) {
			return;
		}
		
		// fData holds offset x, offset y, width and height; a style with no entry gets no
		// collider.
		float[] fData = BoxColliderDB.GetBoxColliderDB(layer, (int)_tileStyle[n]);
		if (fData == null) {
			return;
		}
		
		bx = tileLayer[n].GetComponent<BoxCollider2D>();
		// Colliders are added only once: if a BoxCollider2D already exists, the method returns
		// without resizing it.
		if (bx == null) {
			// 충돌체 달아주고
			bx = tileLayer[n].AddComponent<BoxCollider2D>();
			
			// 에어브릭이면 에어브릭 스크립트도 달아 준다.
			if (layer == TILELAYER.BG) {
				// Only the four floor-brick styles become air bricks on layer 14 with a one-way
				// effector; other background styles keep a plain collider.
				if (_tileStyle[n] == TILESTYLE.BRICK_FLOOR_L || _tileStyle[n] == TILESTYLE.BRICK_FLOOR_R || _tileStyle[n] == TILESTYLE.BRICK_FLOOR_C || _tileStyle[n] == TILESTYLE.BRICK_FLOOR_ONE) {
					tileLayer[n].AddComponent<AirBrick>();
					tileLayer[n].layer = 14;
					
					// 밑에서 치면 올라올 수 있도록 처리한다.
					PlatformEffector2D platEffect = tileLayer[n].AddComponent<PlatformEffector2D>();
					platEffect.colliderMask = 1 << 10;	// 충돌 레이어만 설정해준다. 나머지는 다 무시!
					platEffect.useOneWay = true;	// 이거 켜줘야 함. AddComponent 순서 중요!
					bx.usedByEffector = true;
					// airBrick 처리해준다.
					tileLayer[n].layer = 14;
				}
			} else if (layer == TILELAYER.OBSTACLE) {
				CollisionEffect ce = tileLayer[n].AddComponent<CollisionEffect>();
				ce.InitTileStyle(_tileStyle[n]);
				
				// Item-style obstacles become triggers on layer 15, replacing the layer 16 that
				// CheckRenderer set.
				if (_tileStyle[n] == TILESTYLE.BRICK_JUMP_L || _tileStyle[n] == TILESTYLE.BRICK_INFINITJUMP_L || _tileStyle[n] == TILESTYLE.BRICK_HIDEBRICK_L
						 || _tileStyle[n] == TILESTYLE.BRICK_GOAL_L || _tileStyle[n] == TILESTYLE.BRICK_TUTORIAL_L || _tileStyle[n] == TILESTYLE.BRICK_INFINITEJUMP_GAURD) {
					ItemBick ib = tileLayer[n].AddComponent<ItemBick>();
					ib.InitTileStyle(_tileStyle[n]);
					bx.isTrigger = true;
					
					tileLayer[n].layer = 15;
				}
			}
		} else {
			return;
		}
		
		bx.offset = new Vector2(fData[0], fData[1]);
		bx.size = new Vector2(fData[2], fData[3]);
	}
	
	/// <summary>
	/// 레이어를 생성한다.
	/// </summary>
	private void CheckRenderer(TILELAYER layer) {
		if (tileLayer == null) {
			tileLayer = new GameObject[2];
			_tileRenderer = new Renderer[2];
			_tileStyle = new TILESTYLE[2];
		}
		
		int n = (int)layer;
		if (_tileRenderer[n] == null) {
			// BackgroundLayer 가 존재 하지 않는다면 복제시킨다.
			if (tileLayer[n] == null) {
				tileLayer[n] = Instantiate(baseLayer);
				tileLayer[n].gameObject.name = layer.ToString();
				tileLayer[n].transform.parent = this.transform;
				tileLayer[n].transform.localPosition = new Vector3(0, 0, n * -1f);	// 좋아 이게 Z축인가 보구나.
				
				if (layer == TILELAYER.OBSTACLE) {
					tileLayer[n].layer = 16;
				}
			}
			
			_tileRenderer[n] = tileLayer[n].GetComponent<Renderer>();
		}
	}
	
	/// <summary>
	/// 타일의 Renderer 정보를 세팅한다.
	/// </summary>
	private void SetRenderer(int land, int stage, TILELAYER layer, TILESTYLE tileStyle) {
		Material mt = null;
		// In play mode the land and stage arguments are ignored in favour of RecordManager's
		// current values; in the editor the arguments choose the material.
		if (Application.isPlaying) {
			mt = materialDB.GetMaterial(RecordManager.instance.currentLand, RecordManager.instance.currentStage, layer, tileStyle);
		} else {
			mt = materialDB.GetMaterial(land, stage, layer, tileStyle);
		}

		int n = (int)layer;
		_tileRenderer[n].material = mt;
		_tileStyle[n] = tileStyle;
		
		// 특별놈들만.
		if (layer == TILELAYER.OBSTACLE) {
			if (tileStyle == TILESTYLE.BRICK_STARTPOS) {
				if (Application.isPlaying) {
					// 짤라줘야 시작 관 모양이 나온다.
					InitStartPos();
				}
			} else if (tileStyle == TILESTYLE.BRICK_TUTORIAL_L || tileStyle == TILESTYLE.BRICK_INFINITEJUMP_GAURD) {
				// Tutorial and guard tiles stay in place during play but draw no obstacle sprite.
				if (Application.isPlaying && _tileRenderer[1] != null) {
					_tileRenderer[1].enabled = false;
				}
			} else if (tileStyle == TILESTYLE.BRICK_GOAL_L) {
				if (Application.isPlaying) {
					InitGoalPos();
				}
			}
		}
	}
	
	/// <summary>
	/// 레이어를 제거한다.
	/// </summary>
	public void RemoveLayer(TILELAYER layer) {
		// A hide brick is destroyed whichever layer is removed, and style slot 0 falls back to
		// BRICK_FLOOR_L.
		if (hideTransform != null) {
			Destroy(hideTransform.gameObject);
			_tileStyle[0] = TILESTYLE.BRICK_FLOOR_L;
		}
		
		int n = (int)layer;
		Destroy(tileLayer[n]);
	}
	
	/// <summary>
	/// 만들어진 벽돌을 저장한다.
	/// </summary>
	public void SaveTileInfo(ref FileStream fs, ref BinaryWriter bw) {
		TIleSaveInfo ts = new TIleSaveInfo();
		// Each layer is written as a bool for presence and then an int style. A layer whose object
		// was destroyed reads as absent, because Unity's overloaded null check treats a destroyed
		// renderer as null.
		for (int i = 0; i < 2; i++) {
			ts.haveLayer[i] = _tileRenderer[i] != null;
			if (ts.haveLayer[i]) {
				ts.tileStyle[i] = (int)_tileStyle[i];
			}

			bw.Write(ts.haveLayer[i]);
			bw.Write(ts.tileStyle[i]);
		}
		
		// Only an obstacle hide-brick tile with a live hide brick appends its style int and its
		// local x and y floats, making the record bool, int, bool, int, int, float, float.
		if (_tileStyle[1] == TILESTYLE.BRICK_HIDEBRICK_L && hideTransform != null) {
			bw.Write((int)hideBrickStyle);
			Debug.LogWarning((int)hideBrickStyle);
			bw.Write(hideTransform.localPosition.x);
			bw.Write(hideTransform.localPosition.y);
		}
	}
	
	
	/// <summary>
	/// 팩토리 리스트에 넣기 전에 초기화시켜준다.
	/// </summary>
	public void FactoryInit() {
		if (hideTransform != null) {
			Destroy(hideTransform.gameObject);
		}
		// Styles go back to BRICK_FLOOR_L and renderer references are cleared, so CheckRenderer
		// rebuilds the layers from baseLayer on reuse.
		for (int i = 0; i < 2; i++) {
			Destroy(tileLayer[i]);
			_tileRenderer[i] = null;
			_tileStyle[i] = TILESTYLE.BRICK_FLOOR_L;
		}
	}
	
	public void HideBrickProcess() {
		if (hideTransform == null) {
			return;
		}
		
		// The collider becomes a trigger so the brick stops blocking. The brick then shrinks to
		// zero over 0.3 seconds, along x for style values below 10 and along y otherwise.
		hideBrickBx.isTrigger = true;
		hash.Clear();
		if ((int)hideBrickStyle < 10) {
			hash.Add("x", 0f);
		} else {
			hash.Add("y", 0f);
		}
		hash.Add("time", .3f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.ScaleTo(hideTransform.gameObject, hash);
	}
	
	public void ResetHideBrick() {
		if (hideTransform == null) {
			return;
		}

		hideBrickBx.isTrigger = false;
		hideTransform.localScale = Vector3.one;
	}
	
	public void InitStartPos() {
		// Start tiles hide their obstacle sprite and set the map's spawn height one unit above the
		// tile.
		if (_tileRenderer[1] != null) {
			_tileRenderer[1].enabled = false;
		}
		
		MapCreator.instance.startPosY = transform.position.y + 1f;
	}
	
	public void InitGoalPos() {
		MapCreator.instance.lastPosX = transform.position.x;
	}
}
