using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 레코드 정보들.
/// </summary>
public class StageInfo {
	
	/// <summary>
	/// 스테이지 잠금 상태.
	/// </summary>
	public ObscuredBool lockState;
	
	/// <summary>
	/// 달성 퍼센테이지 (0 ~ 100)
	/// </summary>  
	public ObscuredInt percentage;
	
	/// <summary>
	/// 캐릭터가 치마지막 시도시 도착한 지점.
	/// </summary>
	public ObscuredInt lastXPos; 
	
	/// <summary>
	/// 스테이지에서 죽은 횟수
	/// </summary>	
	public ObscuredInt playDeadCount;
	
	/// <summary>
	/// 스테이지 시도 횟수
	/// </summary>
	public ObscuredInt playCount;
	
	/// <summary>
	/// 누적 점프 횟수
	/// </summary>
	public ObscuredInt playJumpCount;

	/// <summary>
	/// 플레이 총시간, 우리가 텔레포트에 뚫리지 않고 정상 시간을 구하려면 Time.deltaTime 찍혀진 초를 받아서 계속 더해줘야 한다.
	/// </summary>
	public ObscuredFloat playTotalTime;

	public ObscuredInt playCountFirstClear;
	public ObscuredBool showTutorial;
}
