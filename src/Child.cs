/*
 * Drives one on-screen character through a small state machine: the manager (s2m) calls an action
 * method such as Move, Collect, CollectEnd or EventLax, which stores a destination, speed and
 * state and starts a sprite animation, and Update then steps the character toward destPos each
 * frame. On arrival it reports back to the manager by its index, and the state decides which
 * notice is sent. Stop and its variants pick an idle animation from the character index and
 * GameData.OBJLV and, unlike the movement actions, report completion through an animation-finished
 * callback. Init must run before the others so myIndex and defaultPos are set.
 */
using UnityEngine;

[System.Serializable]
public class Child :GameAbstruct {
	public SsSprite			_child;							// 'SpriteStudio ssae 再生クラス呼び出し'
	public SsAssetDatabase	_ssDb;							// 'SpriteStudio ssae 参照用クラス呼び出し'
	public GameObject		basePos;						// '基準値'.
	public int				myIndex;						// '自分のインデックス'.
	public S2Manager		s2m;							// 'S2Managerの呼び出し
	
	public Vector3			defaultPos;						// '自身の初期位置'.	
	/// <summary>
	/// Holds a STATE value stored as an int, so every comparison and assignment in this class casts
	/// the enum.
	/// </summary>
	public int				state;							// '現在の状態'.
	[System.Serializable]
	public enum			STATE{							// '各種状態'.
		STOP,												// '待機中'.
		MOVE,												// 'お菓子を作る場所に移動'.
		COLLECT,											// 'お菓子を回収する場所に移動'.
		MAKE,												// 'お菓子を作る'.
		EVENT_LAX,											// 'イベントによって少しずれる'.
		EVENT_FORCE,										// 'イベントを強制的に終了させる'.
	}										
	public bool				_worker;						// '仕事してるかフラグ'.
	public	Vector3			destPos;						// '移動先の座標'.
	public	float			speed;							// '移動速度'.	

	/// <summary>
	/// The state starts at STOP, so Action does nothing until an action method changes it.
	/// </summary>
	public 				Child(){ state = (int)STATE.STOP; }		// 'デフォルトコンストラクタ'.

	public virtual void Awake()
	{
		// Clears defaultPos so that Init can detect the first call by the all-zero vector and
		// record the starting position only once.
		defaultPos.x = 0;										// '一回外の初期化用'.
		defaultPos.y = 0;
		defaultPos.z = 0;
	}
	// 'Use this for initialization'
	public virtual void Start () {
	}
	
	// 'Update is called once per frame'
	public virtual void Update () {
		Action();												// '1fでのアクションを設定'
	}

	// 'なにもしていないときの処理'
	public virtual void Action(){
		// STOP and MAKE need no per-frame work. Their animation, if any, was already started by
		// the action method that set the state.
		if(state == (int)STATE.STOP){							// 'スルーしてOK'.
			return;
		}
		else if(state == (int)STATE.MOVE){						// 'お菓子を作る場所に移動'.
			// MoveTowards never overshoots, so the position reaches destPos exactly. For example,
			// at speed 100 and deltaTime 0.02 the character moves 2 units per frame and covers 50
			// units in 25 frames.
			transform.position =Vector3.MoveTowards(transform.position,destPos,Time.deltaTime*speed);
			if(transform.position == destPos){
				// The state is not changed here, so the notice repeats on every later frame until
				// the manager moves this character into another state.
				s2m.EndActionNotice(myIndex);					// 'Manager呼び出し、行動終了を知らせる'.
			}
		}
		else if(state == (int)STATE.COLLECT){					// 'お菓子を回収する場所に移動'.
			transform.position =Vector3.MoveTowards(transform.position,destPos,Time.deltaTime*speed);
			if(transform.position == destPos){
				// Arrival while collecting sends FadeNotice instead of EndActionNotice, which lets
				// the manager tell the two kinds of trip apart.
				s2m.FadeNotice(myIndex);						// 'Manager呼び出し、行動終了を知らせる'.
			}
		}
		else if(state == (int)STATE.MAKE){						// 'お菓子を作る'.
			return;
		}
		else if(state == (int)STATE.EVENT_LAX){
				transform.position =Vector3.MoveTowards(transform.position,destPos,Time.deltaTime*speed);
			if(transform.position == destPos){
				// EventLax and CollectEnd both lead here, so either trip ends with
				// ArriveTargetNotice.
				s2m.ArriveTargetNotice(myIndex);				// 'Manager呼び出し、行動終了を知らせる'.
			}
		}
		else if(state == (int)STATE.EVENT_FORCE){				// 'イベントを強制的に終了させる'.
		}
	}
	
	// 'すべてのアクションを停止する(変数等の位置のリセットはここで)'
	public virtual void Init(int index,Vector3 pos){
		state = (int)STATE.STOP;								// '状態を停止状態'.
		myIndex         = index;								// '配列番号の割り当て'.
		transform.position = pos;								// '基準点を参照'.
		// defaultPos is taken from the first Init only. If that first pos is the origin, the
		// vector stays zero and a later Init overwrites it.
		if(defaultPos.x == 0 && defaultPos.y == 0 && defaultPos.z == 0){
			defaultPos = pos;									// '一回外の初期化用'.
		}
	} 
	
	// 'アクション_待機(動作に関係する変数とかAnimFrameとか)'
	public virtual void Stop()
	{
		// Every branch below except the random ones picks a fixed animation from the pair of
		// myIndex and OBJLV. The first matching branch wins.
		_child.hFlip = false;											// '左右の反転を許可'
		state = (int)STATE.STOP;										// '状態を停止状態'.
		if(myIndex == 0 && GameData.OBJLV == 14){
			_child.Animation    = Animations.r_stop;					// 'レイアウトを設定'.
		}
		else if(myIndex == 0 && (GameData.OBJLV == 15 || GameData.OBJLV == 16)){
			_child.Animation    = Animations.r_wait;					// 'レイアウトを設定'.
		}
		else if(myIndex == 0 && GameData.OBJLV == 17){
			_child.Animation    = Animations.LoadRabitDown();			// 'レイアウトを設定'.
		}	
		else if(myIndex == 1 && GameData.OBJLV == 16){
			_child.Animation    = Animations.LoadBabyStop1();			// 'レイアウトを設定'.
		}
		else if(myIndex == 1 && GameData.OBJLV == 18){
			_child.Animation    = Animations.LoadBabyStop2();			// 'レイアウトを設定'.
		}
		else if( Random.Range(0,3)== 0 ){
			_child.Animation    = Animations.c_default[myIndex]; 		// 'レイアウトを設定'.
		}
		else{
			_child.Animation    = Animations.c_stop[Random.Range(0,Animations.C_STOP_MAX)]; 	// 'レイアウトを設定'.
		}
		_child.AnimFrame    = 0;									// '再生位置を設定'.
		_child.StartFrame   = 0;									// '再生開始位置を設定'.
		// The animation plays once and its finished callback reports the end of the action. Stop
		// therefore finishes through the animation, not through arrival in Action.
		_child.PlayCount    = 1;									// '再生回数を設定'.
		_child.AnimationFinished = sprite => CallBackStop();					// 'コールバックを設定'.		
		_child.Play();												// '再生開始'.
	}
	
	// 'アクション_待機(アクション緊急停止)'
	public virtual void ForcedStop()
	{
		// Snaps back to the saved start position before the idle animation, so an interrupted
		// movement does not leave the character mid-path.
		transform.position = defaultPos;						// '位置を初期値にする'.
		Stop();													// '通常の待機状態に戻す'.
	}

	// 'アクションの終了を告げる'
	public virtual void CallBackStop(){
		s2m.EndActionNotice(myIndex);							// 'Manager呼び出し、行動終了を知らせる'.
	}
	
	// 'アクション_移動(基本的な動き移動するだけ、座標はここで)'
	public virtual void Move(Vector3 dest){
		// The state becomes MOVE, so arrival is reported through EndActionNotice in Action.
		state            = (int)STATE.MOVE;						// '状態を停止状態'.
		destPos    		 = dest;								// '移動先の座標'.
		// 100 is the default speed. Only the special character and level cases below replace it
		// with a slower one.
		speed			 = 100.0f;								// '移動速度'
		
		_child.hFlip = false;									// '左右の反転を許可'
		// A destination with a greater x takes this branch, which uses the animations named with L
		// or left. An equal x falls to the else branch.
		if(destPos.x > transform.position.x){					// '到着点と現在の差分から向きを決定[左]'
			if(myIndex == 0 && GameData.OBJLV == 14){
				_child.Animation    = Animations.LoadRabitWalkL(); 	// 'レイアウトを設定'.
				speed	 = 30.0f;								// '移動速度'
			}
			else if(myIndex == 0 && (GameData.OBJLV == 15 || GameData.OBJLV == 16)){
				_child.Animation    = Animations.LoadRabitWalkL2(); // 'レイアウトを設定'.
				speed	 = 20.0f;								// '移動速度'
			}
			else if(myIndex == 0 && GameData.OBJLV == 17){
				_child.Animation    = Animations.LoadRabitWalk3(); 	// 'レイアウトを設定'.
				speed	 = 5.0f;								// '移動速度'
			}
			else if(myIndex == 1 && GameData.OBJLV == 16){
				_child.Animation    = Animations.LoadBabyWalkL(); 	// 'レイアウトを設定'.
				speed	 = 40.0f;								// '移動速度'
			}
			else if(myIndex == 1 && GameData.OBJLV == 18){
				_child.Animation    = Animations.LoadBabyWalk2(); 	// 'レイアウトを設定'.
				speed	 = 25.0f;								// '移動速度'
			}
			else {
				_child.Animation    = Animations.c_walk_left; 		// 'レイアウトを設定'.
			}
		}
		else{													// '到着点と現在の差分から向きを決定[右]'
			if(myIndex == 0 && GameData.OBJLV == 14){
				_child.Animation    = Animations.LoadRabitWalkR();	// 'レイアウトを設定'.
				speed	 = 30.0f;								// '移動速度'
			}
			else if(myIndex == 0 && (GameData.OBJLV == 15  || GameData.OBJLV == 16)){
				_child.Animation    = Animations.LoadRabitWalkR2();	// 'レイアウトを設定'.
				speed	 = 20.0f;								// '移動速度'
			}
			else if(myIndex == 0 && GameData.OBJLV == 17){
				_child.Animation    = Animations.LoadRabitWalk3(); 	// 'レイアウトを設定'.
				// For this case there is one walk animation for both directions, so the other
				// direction is produced by mirroring it with hFlip.
				_child.hFlip = true;							// '左右の反転を許可'
				speed	 = 5.0f;								// '移動速度'
			}
			else if(myIndex == 1 && GameData.OBJLV == 16){
				// The baby on level 16 reuses the L walk animation and gets the other direction
				// through hFlip.
				_child.Animation    = Animations.LoadBabyWalkL(); 	// 'レイアウトを設定'.
				_child.hFlip = true;							// '左右の反転を許可'
				speed	 = 40.0f;								// '移動速度'
			}
			else if(myIndex == 1 && GameData.OBJLV == 18){
				_child.Animation    = Animations.LoadBabyWalk2(); 	// 'レイアウトを設定'.
				_child.hFlip = true;							// '左右の反転を許可'
				speed	 = 25.0f;								// '移動速度'
			}
			else {
				_child.Animation    = Animations.c_walk_right;		// 'レイアウトを設定'.
			}
		}
		
		_child.AnimFrame    = 0;									// '再生位置を設定'.
		_child.StartFrame   = 0;									// '再生開始位置を設定'.
		// Unlike Stop, this uses a play count of 0 with no finish callback. The end of the
		// movement is detected by position in Action, not by the animation.
		_child.PlayCount    = 0;									// '再生回数を設定'.
		_child.AnimationFinished = null;							// 'コールバックを設定'.		
		_child.Play();												// '再生開始'.
	}

	// 'アクション_作る(アイス+アイス棒が出来上がるのでそこに乗らないよう)'
	public virtual void Collect(Vector3 dest,int anim,float s){
		// The object may have been hidden by CollectStart or EventLaxStart, so it is shown again
		// before it moves.
		gameObject.SetActiveRecursively(true);						// '表示可'.

		state            = (int)STATE.COLLECT;						// '状態を停止状態'.
		destPos    		 = dest;									// '引数に入力された座標をそのまま移動先の座標に入れる'.
		speed			 = s;										// '速度'.
		
		_child.hFlip = false;										// '左右の反転を許可'
		// The ladder animation takes priority over direction, so a ladder climb never uses a walk
		// animation whatever the x difference.
		if(anim == Animations.C_LADDER){							// 'はしごを選択'.
			_child.Animation    = Animations.c_ladder;					// 'はしごを移動'.
		}
		else if(destPos.x > transform.position.x){					// '基準町と現在の差分から向きを決定[左]'
			_child.Animation    = Animations.c_walk_left; 			// 'レイアウトを設定'.
		}
		else{														// '基準町と現在の差分から向きを決定[右]'
			_child.Animation    = Animations.c_walk_right; 			// 'レイアウトを設定'.
		}
		
		_child.AnimFrame    = 0;									// '再生位置を設定'.
		_child.StartFrame   = 0;									// '再生開始位置を設定'.
		_child.PlayCount    = 0;									// '再生回数を設定'.
		_child.AnimationFinished = null;							// 'コールバックを設定'.		
		_child.Play();												// '再生開始'.
	}

	// 'ハシゴ開始'
	public virtual void CollectStart(){
		// Hiding the GameObject also stops Unity from calling Update, so no movement or notice
		// happens until it is shown again.
		gameObject.SetActiveRecursively(false);					// '非表示可'.
	}

	// 'アクション_帰宅(アイスとアイス棒に隠れている)'
	public virtual void CollectEnd(Vector3 dest,float s){
		gameObject.SetActiveRecursively(true);					// '表示可'.
		
		// The state is set to EVENT_LAX, not COLLECT, so the return trip ends with
		// ArriveTargetNotice rather than FadeNotice.
		state			 = (int)STATE.EVENT_LAX;				// '状態を停止状態'.
		destPos  		 = dest;								// '引数に入力された座標をそのまま移動先の座標に入れる'.
		speed			 = s; 									// '速度'.
			
		_child.hFlip = false;										// '左右の反転を許可'
		if(destPos.x > transform.position.x){						// '現在位置と目的地の差分から向きを決定[左]'
			_child.Animation    = Animations.c_walk_left; 			// 'レイアウトを設定'.
		}
		else{														// '現在位置と目的地の差分から向きを決定[右]'
			_child.Animation    = Animations.c_walk_right;			// 'レイアウトを設定'.
		}
		
		_child.AnimFrame    = 0;									// '再生位置を設定'.
		_child.StartFrame   = 0;									// '再生開始位置を設定'.
		_child.PlayCount    = 0;									// '再生回数を設定'.
		_child.AnimationFinished = null;						// 'コールバックを設定'.		
		_child.Play();												// '再生開始'.
	}
	
	// 'アクション_ヤジ(何かのイベントで起きるとき)'
	public virtual void EventLax(Vector3 dest,int anim,float s){
		gameObject.SetActiveRecursively(true);					// '表示可'.
		
		// This is the same setup as Collect except for the state, which selects ArriveTargetNotice
		// on arrival.
		state			 = (int)STATE.EVENT_LAX;				// '状態を停止状態'.
		destPos  		 = dest;								// '引数に入力された座標をそのまま移動先の座標に入れる'.
		speed			 = s; 									// '速度'.
		
		_child.hFlip = false;									// '左右の反転を許可'
		if(anim == Animations.C_LADDER){						// 'はしごを選択'.
			_child.Animation    = Animations.c_ladder;			// 'はしごを移動'.
		}
		else if(destPos.x > transform.position.x){				// '現在位置と目的地の差分から向きを決定[左]'
				_child.Animation    = Animations.c_walk_left; 	// 'レイアウトを設定'.
		}
		else{													// '現在位置と目的地の差分から向きを決定[右]'
			_child.Animation    = Animations.c_walk_right;		// 'レイアウトを設定'.
		}
		
		_child.AnimFrame    = 0;								// '再生位置を設定'.
		_child.StartFrame   = 0;								// '再生開始位置を設定'.
		_child.PlayCount    = 0;								// '再生回数を設定'.
		_child.AnimationFinished = null;						// 'コールバックを設定'.		
		_child.Play();											// '再生開始'.

	}
	
	// 'アクション_ヤジ(何かのイベントで起きるとき)'
	public virtual void EventLaxStart(){
		gameObject.SetActiveRecursively(false);					// '非表示可'.
	}
	
	// 'アクション_強制停止(イベントが起きたときとめなきゃ行けないときに使う)'
	public virtual void EventForce()
	{
		// In this state Action does nothing and the animation is left running, so the character
		// freezes where it is until another action resets the state.
		state            = (int)STATE.EVENT_FORCE;					// '状態を強制停止状態'.
	} 
	
	// 'アクション_非表示にする_通常表示に戻す(表示のリセット)'
	public virtual void DoActive()
	{
		gameObject.SetActiveRecursively(true);					// '表示可'.
	} 
	
	// 'アクション_非表示にする_通常表示に戻す(表示のリセット)'
	public virtual void DoInactive()
	{
		gameObject.SetActiveRecursively(false);					// '非表示可'.
	} 
	
	// 'アクション_雨がふったときの動き'
	public virtual void RainAction()
	{
		state            = (int)STATE.STOP;							// '状態を停止状態'.
		// Returns to the position saved by the first Init. Unlike the other actions, this one
		// leaves hFlip as it was.
		transform.position = defaultPos;						// '居場所の保存場所'.
		_child.Animation    = Animations.c_rain; 				// 'レイアウトを設定'.
		_child.AnimFrame    = 0;								// '再生位置を設定'.
		_child.StartFrame   = 0;								// '再生開始位置を設定'.
		_child.PlayCount    = 0;								// '再生回数を設定'.
		_child.AnimationFinished = null;						// 'コールバックを設定'.		
		_child.Play();											// '再生開始'.
	} 
	
	// 'うさぎだけのアクション(イチゴの台所に居るとき)'
	public virtual void DownAction()
	{
		// The state is STOP, so Action will not move the character away from the fixed position
		// set below.
		state            = (int)STATE.STOP;						// '状態を停止状態'.
		
		// This is a fixed world position, independent of defaultPos and destPos.
		transform.position = new Vector3(185,-122,57);			// '位置を決定'.
		
		_child.hFlip = false;									// '左右の反転を許可'
		_child.Animation    = Animations.LoadRabitDown(); 		// 'レイアウトを設定'.
		_child.AnimFrame    = 0;								// '再生位置を設定'.
		_child.StartFrame   = 0;								// '再生開始位置を設定'.
		_child.PlayCount    = 0;								// '再生回数を設定'.
		_child.AnimationFinished = null;						// 'コールバックを設定'.		
		_child.Play();											// '再生開始'.
	} 
	
	// 'うさぎだけのアクション(イチゴの台所に居るとき)'
	public virtual void WaitAction()
	{
		state = (int)STATE.STOP;								// '状態を停止状態'.
		
		transform.position = new Vector3(49,-164,57);			// '位置を決定'.
		
		_child.hFlip = false;									// '左右の反転を許可'
		// Uses the same idle animation that Stop picks for index 1 on OBJLV 18, but at a fixed
		// position and with no finish callback.
		_child.Animation    = Animations.LoadBabyStop2(); 		// 'レイアウトを設定'.
		_child.AnimFrame    = 0;								// '再生位置を設定'.
		_child.StartFrame   = 0;								// '再生開始位置を設定'.
		_child.PlayCount    = 0;								// '再生回数を設定'.
		_child.AnimationFinished = null;						// 'コールバックを設定'.		
		_child.Play();											// '再生開始'.
	} 
	
}
