using UnityEngine;

/// <summary>
///  모드 의 종류 
/// </summary>
public enum GAME_MODE
{
	/// <summary>
	/// TITLE is 0, the value an unassigned GAME_MODE holds.
	/// </summary>
	TITLE,                  // 타이틀
    OPTION,
    TUTORIAL,               // 튜토리얼
    TO_ANOTHER_SCENE,       // 이보다 작은 값은 메뉴 모드
	PLAY_GAME,              // 플레이모드
    DEAD_GAME,              // 캐릭터가 죽엇을 때  다시할까나 말까나
	LOADING,                //  로딩 씬에서 돌아갈 때
    UNLOCKWINDOW
};


/// <summary>
///  캐릭터 사망상태 에서 이동할 모드
/// </summary>
public enum DEADSTATE
{
    /// <summary>
    /// NONE is 0, the value an unassigned DEADSTATE holds.
    /// </summary>
    NONE,
    CLOSE,                     // 종료
    RETRY,                     // 다시하기
    NEXTSTAGE                  // 다음스테이에로 가기
};

/// <summary>
/// 튜토리얼  이넘 case_statement
/// </summary>
public enum GAMETUTORIAL
{
    /// <summary>
    /// Steps are numbered 0 to 3 in play order.
    /// </summary>
    TUTO1,                    // 타이틀 띄우기
    TUTO2,
    TUTO3,
    TUTO4
};
