using UnityEngine;

/// <summary>
/// 게임 모드와 스테이지 리셋, 광고 카운터, 새 게임 링크를 관리한다.
/// </summary>
public class PlayManager : MonoBehaviour {
	
	public static PlayManager instance { get; private set; }
	
	public GAME_MODE gameMode = GAME_MODE.TITLE;
	
	// 플레이가 끝날 때마다 1씩 늘어난다.
	public int playcountForShowNewGame;
	public int playcountForAds;
	public int playcountForFirstAds;
	
	public int adsDeadCount = 5;
	public float lastMovieAds;
	public float movieAdsUnit = 180f;
	
	public string reviewURL;
	public string newGameLinkURL;
	public UIDownloadTexture newGameLink;
	
	public MapManager mapManager;
	public CloudManager cloudManager;
	public WaterManager waterManager;
	public BottomFloorManager bottomFloorManager;
	
	void Awake() {
		instance = this;
	}
	
	void Start() {
		// 새 게임 링크 이미지를 받기 시작한다.
		newGameLink.URL = newGameLinkURL;
	}
	
	void Update() {
		if (gameMode == GAME_MODE.TITLE && newGameLink.IsReady()) {
			newGameLink.ActiveNewGameLink();
		}
	}
	
	/// <summary>
	/// 현재 스테이지를 처음 상태로 되돌린다. gameMode 는 건드리지 않는다.
	/// </summary>
	public void Reset() {
		Player.instance.Reset(MapCreator.instance.startPosY);
		
		mapManager.transform.position = Vector3.zero;
		mapManager.gameObject.SetActive(true);
		foreach (TileInfo tile in MapCreator.instance.tiles) {
			tile.ResetHideBrick();
		}
		
		cloudManager.InitPositionForClouds();
		waterManager.InitPositionForWater();
		bottomFloorManager.InitPositionForBottomFloor();
		
		// 다음 전면광고를 미리 받아 둔다.
		GoogleMobileAdsManager.instance.RequestFullBanner();
	}
	
	public void ShowReviewPage() {
		Application.OpenURL(reviewURL);
	}
	
	public void OnCloseNewGameLink() {
		newGameLink.CloseNewGameLink();
	}
}
