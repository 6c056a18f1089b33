using System;

/// <summary>
/// ゲーム進行状態
/// </summary>
[Serializable]
public enum STATE {
	NEUTRAL,		// ニュートラル
	EVENT_LAX,		// イベント中(劣)
	EVENT_FORCE		// イベント中(優)
}

/// <summary>
/// シーン進行状態
/// </summary>
[Serializable]
public enum STATUS {
	NOMAL,			// 通常
	MAKING,			// 制作画面
	EVENT			// イベント中
}

/// <summary>
/// 開始演出状態
/// </summary>
[Serializable]
public enum OPENING {
	INIT = 0,
	WAIT1,
	WAIT2,
	DEL
}

/// <summary>
/// ゲームメイン状態
/// </summary>
[Serializable]
public enum GM_STATE {
	/// <summary>
	/// Numbering starts at 1, so a default zero value, as in a fresh field, names no scene.
	/// </summary>
	SCENE1 = 1,
	SCENE2,
	SCENE3
}

/// <summary>
/// ゲーム状態
/// </summary>
[Serializable]
public enum G_STATE {
	INIT = 0,
	RUN,
	STOP
}
