/*
 * Runs a timed collect-then-build loop, moves children along fixed waypoint routes between scene
 * spots, and plays the forced events and the scripted ending. InitGame restores the main state
 * from PlayerPrefs. Each frame, Update fills the gauge from wall-clock ticks during COLLECT, or
 * drains it during MAKE and then raises GameData.OBJLV and calls MakingStart. Callbacks such as
 * ArriveTargetNotice, FadeNotice, EventLaxFinish, MakeingEndNotice, DiaryEndNotice and
 * ForceEventEndNotice move the flow forward. Per-child arrays (start_id, current_id, target_id,
 * route_index, eventlax) and per-spot counts (target_num) are shared by all route code and must be
 * updated together. The ending is a chain of coroutines that sets endingFin, and the next tap
 * resets progress through EndingFin.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class S2Manager : GameScene
{
	/// <summary>
	/// Main phase as a MAIN_STATE value. SetMainState writes it under ".S2MAINSTATE" and InitGame
	/// reads it back, so it survives a restart.
	/// </summary>
	public int m_state;
	/// <summary>
	/// Sub-phase as a SUB_STATE value. While it is EVENT, OnTouch and SetTarget ignore input.
	/// ForceEventStart and ForceEventEndNotice assign it directly, so their changes are not written
	/// to PlayerPrefs.
	/// </summary>
	public int s_state;
	public UISprite btCollectSs;
	public UISlider collect_bar;
	public float timer;
	/// <summary>
	/// Collect end time in DateTime ticks (100 ns units). It is also stored as a string under
	/// ".COLLECT_ENDTIME" so a running collect resumes after a restart.
	/// </summary>
	public long collect_end_time;
	public GameObject progressObj;
	public Worker worker;
	/// <summary>
	/// child[i] stands on field00[childPos[i]]. field00Chk[n] holds the index of the child that
	/// claimed slot n, or -1 when the slot is free. GetNextPosField0 keeps both arrays in step.
	/// </summary>
	public Child[] child;
	public int[] childPos;
	public GameObject[] field00;
	public int[] field00Chk;
	/// <summary>
	/// Below OBJLV 14, children from this index upward go collecting and the lower ones stay on the
	/// field. At levels 14 and 15 the split index is 3, and from 16 it is 4.
	/// </summary>
	public int WORKERTOP;
	public int WORKERMAX;
	/// <summary>
	/// During COLLECT, SetTarget and InitGame use only children 0 to PLAYERMAX-1.
	/// </summary>
	public int PLAYERMAX;
	public GameObject forceEvent;
	public GameObject event1;
	public GameObject event2;
	public GameObject[] forceEventPos;
	public GameObject lax_event1;
	public GameObject lax_event2;
	public GameObject lax_event3;
	public GameObject lax_event4;
	public GameObject lax_event5;
	/// <summary>
	/// Base speed for runs to event spots. EventLaxFinish subtracts 20 per child index, so children
	/// 0, 1 and 2 return at 200, 180 and 160.
	/// </summary>
	public float lax_speed;
	public GameObject objLand;
	public GameObject objBgTrShadow;
	public GameObject objTrShadow;
	public GameObject objAllShadow;
	public GameObject objLeafF;
	public GameObject rainObj;
	public SsSprite rain;
	public GameObject mainMenu;
	public Texture2D tex_land;
	public GameObject endwall;
	public ParticleSystem endparticle;
	public GameObject objParticle;
	/// <summary>
	/// Number of waypoint slots in each route_map entry. ArriveTargetNotice and FadeNotice stop a
	/// route when the next index reaches this value.
	/// </summary>
	public int ROUTEMAX;
	/// <summary>
	/// Per-child route state, indexed by child. start_id and target_id are TARGET values that pick
	/// route_map[start_id][target_id]. route_index is the waypoint being walked to, and current_id
	/// is the last one reached. A target_id of -1 marks the child as free for SetTarget.
	/// </summary>
	public int[] start_id;
	public int[] target_id;
	public int[] current_id;
	public int[] route_index;
	/// <summary>
	/// target_num[t] counts the children heading to or staying at TARGET t. SetTarget refuses a
	/// target once its count equals CHILDMAX.
	/// </summary>
	public int[] target_num;
	/// <summary>
	/// eventlax[i] is the TARGET where child i currently rests in an event, or FADE while
	/// collecting. It is -1 when the child rests nowhere.
	/// </summary>
	public int[] eventlax;
	/// <summary>
	/// route[t] is the scene object for TARGET t. Moves whose next waypoint is FIELD use
	/// field00[childPos[i]] in place of route[0].
	/// </summary>
	public GameObject[] route;
	public int[][][] route_map;
	public EventObj @base;
	public EventObj roof;
	public EventObj base_shadow;
	public EventObj bath;
	public EventObj box;
	public EventObj fence;
	public EventObj glass;
	public EventObj ladder;
	public EventObj sofa;
	public EventObj swing;
	public EventObj table;
	public DiaryMenu diary;
	public UIButton btDiary;
	public UIButton btShare;
	public UIButton btAlpaca;
	public UIButton btCollect;
	public SsSprite _btCollect;
	/// <summary>
	/// Digit sprites for the gauge: index 0 is hundreds, 1 is tens, 2 is units.
	/// </summary>
	public UISprite[] gauge_num;
	public int GAUGEDIGIT;
	/// <summary>
	/// Index of the blank entry in sprite_num, used to hide leading zeros.
	/// </summary>
	public int NUMBERNULL;
	public string[] sprite_num;
	public Ghost ghost;
	public UISprite BtSound;
	public UISprite BtShare;
	public UISprite BtDiary;
	public SsSprite _tree;
	public SsSprite _leaf;
	public SsSprite _bg_f_tree;
	public SsSprite _bg_b_tree;
	public SsSprite _shadow_night;
	public SsAnimation _treeAnim;
	public SsAnimation _leafAnim;
	public SsAnimation _bg_f_treeAnim;
	public SsAnimation _bg_b_treeAnim;
	public Effect effect;
	public GameObject mc;
	public GameObject objEnding;
	public SsSprite ending;
	public EndingLylic endingLylic;
	/// <summary>
	/// Set once the credits end. The next tap in OnTouch clears it and calls EndingFin.
	/// </summary>
	public Boolean endingFin;
	/// <summary>
	/// Set in OpeningEnd once ".PLAYEND" is 1 or more.
	/// </summary>
	public Boolean isShowPR;
	/// <summary>
	/// True while the link overlay is shown. OnGUI draws _texture and Update hit-tests the rects
	/// below.
	/// </summary>
	public Boolean _storelink_view;
	/// <summary>
	/// Overlay rects in GUI coordinates (origin top-left), built by InitRecomend.
	/// </summary>
	public Rect _rect_view;
	public Rect _rect_alpaca;
	public Rect _rect_alpaca2;
	public Rect _rect_giraffe;
	public Rect _rect_back;
	public Texture2D _texture;
	/// <summary>
	/// Ending animations. EndAnim2 and EndAnim3 load them from Resources, and the StartEndAnim
	/// coroutines play them in order, so each must be loaded before its coroutine uses it.
	/// </summary>
	public SsAnimation es2;
	public SsAnimation es3;
	public SsAnimation es4;
	public SsAnimation es5;
	public SsAnimation es6;
	public SsAnimation es7;
	public SsAnimation es8;

	public S2Manager ()
	{
		WORKERTOP = 2;
		WORKERMAX = 3;
		PLAYERMAX = 2;
		lax_speed = 200f;
		ROUTEMAX = 4;
		// Indexed [from][to][step], with 11 rows and 11 columns, one per TARGET value. Each entry
		// lists up to four waypoints, padded with -1, and the diagonal is all -1. For example,
		// route_map[FIELD][BASE] is {4,3,1,-1}: LADDER_B, then LADDER_T, then BASE.
		// route_map[FADE][FIELD] is {9,5,0,-1}: COLLECT, BATH, FIELD.
		route_map = new int[][][] {
			new int[][] {new int[]{-1,-1,-1,-1},new int[]{ 4, 3, 1,-1},new int[]{ 4, 3, 2,-1},new int[]{4,3,-1,-1},new int[]{4,-1,-1,-1},new int[]{ 5,-1,-1,-1},new int[]{6,-1,-1,-1},new int[]{ 6, 7,-1,-1},new int[]{ 8,-1,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{5,9,10,-1}},
			new int[][] {new int[]{ 3, 4, 0, -1},new int[]{-1,-1,-1,-1},new int[]{ 2,-1,-1,-1},new int[]{ 3,-1,-1,-1},new int[]{3, 4,-1,-1},new int[]{ 3, 4, 5,-1},new int[]{ 3, 4, 6,-1},new int[]{3,4,6,7},new int[]{3,4,8,-1},new int[]{ 3, 4, 9,-1},new int[]{3,4,9,10}},
			new int[][] {new int[]{ 3, 4, 0, -1},new int[]{ 1,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 3,-1,-1,-1},new int[]{3, 4,-1,-1},new int[]{ 3, 4, 5,-1},new int[]{ 3, 4, 6,-1},new int[]{3,4,6,7},new int[]{3,4,8,-1},new int[]{ 3, 4, 9,-1},new int[]{3,4,9,10}},
			new int[][] {new int[]{ 4, 0,-1,-1},new int[]{ 1,-1,-1,-1},new int[]{ 2,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 4,-1,-1,-1},new int[]{ 4, 5,-1,-1},new int[]{ 4, 6,-1,-1},new int[]{ 4, 6, 7,-1},new int[]{ 4, 8,-1,-1},new int[]{ 4, 9,-1,-1},new int[]{ 4, 9,10,-1}},
			new int[][] {new int[]{ 0,-1,-1,-1},new int[]{ 3, 1,-1,-1},new int[]{ 3, 2,-1,-1},new int[]{ 3,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 5,-1,-1,-1},new int[]{ 6,-1,-1,-1},new int[]{ 6, 7,-1,-1},new int[]{ 8,-1,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{ 9,10,-1,-1}},
			new int[][] {new int[]{ 0,-1,-1,-1},new int[]{ 4, 3, 1,-1},new int[]{ 4, 3, 2,-1},new int[]{ 4, 3,-1,-1},new int[]{ 4,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 6,-1,-1,-1},new int[]{ 6, 7,-1,-1},new int[]{ 8,-1,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{ 9,10,-1,-1}},
			new int[][] {new int[]{ 0,-1,-1,-1},new int[]{ 4, 3, 1,-1},new int[]{ 4, 3, 2,-1},new int[]{ 4, 3,-1,-1},new int[]{ 4,-1,-1,-1},new int[]{ 5,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 7,-1,-1,-1},new int[]{ 8,-1,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{ 9,10,-1,-1}},
			new int[][] {new int[]{ 6, 0,-1,-1},new int[]{6,4, 3, 1},new int[]{6,4,3,2},new int[]{6,4,3,-1},new int[]{ 6, 4,-1,-1},new int[]{ 6, 5,-1,-1},new int[]{ 6,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 6, 8,-1,-1},new int[]{ 6, 9,-1,-1},new int[]{6,9,10,-1}},
			new int[][] {new int[]{ 0,-1,-1,-1},new int[]{ 4, 3, 1,-1},new int[]{ 4, 3, 2,-1},new int[]{ 4, 3,-1,-1},new int[]{ 4,-1,-1,-1},new int[]{ 5,-1,-1,-1},new int[]{ 6,-1,-1,-1},new int[]{ 6, 7,-1,-1},new int[]{-1,-1,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{9,10,-1,-1}},
			new int[][] {new int[]{ 0,-1,-1,-1},new int[]{ 4, 3, 1,-1},new int[]{ 4, 3, 2,-1},new int[]{ 4, 3,-1,-1},new int[]{ 4,-1,-1,-1},new int[]{ 5,-1,-1,-1},new int[]{ 6,-1,-1,-1},new int[]{ 6, 7,-1,-1},new int[]{ 8,-1,-1,-1},new int[]{-1,-1,-1,-1},new int[]{10,-1,-1,-1}},
			new int[][] {new int[]{ 9, 5, 0,-1},new int[]{9, 4, 3, 1},new int[]{9, 4, 3, 2},new int[]{ 9, 4, 3,-1},new int[]{9, 4,-1,-1},new int[]{ 9, 5,-1,-1},new int[]{ 9, 6,-1,-1},new int[]{ 9, 6, 7,-1},new int[]{ 9, 8,-1,-1},new int[]{ 9,-1,-1,-1},new int[]{-1,-1,-1,-1}}
		};
		// Index n of sprite_num is the sprite for digit n, and index 10 (NUMBERNULL) is the blank.
		GAUGEDIGIT = 3;
		NUMBERNULL = 10;
		sprite_num = new string[11]{"number_00","number_01","number_02","number_03","number_04","number_05","number_06","number_07","number_08","number_09","number_null"};
	}

	public override void Start()
	{
		base.Start();
		// On a non-Japanese system language, the button sprites and the marker and event textures
		// switch to their English versions.
		if(GameData.SYSTEMLANG != GameData.LANG_JP)
		{
			BtSound.spriteName = "bt_alpaca_en";
			BtShare.spriteName = "bt_tweet_en";
			BtDiary.spriteName = "bt_diary_en";
			lax_event1.renderer.material.mainTexture = Textures.s2_l_event;
			lax_event2.renderer.material.mainTexture = Textures.s2_l_event;
			lax_event3.renderer.material.mainTexture = Textures.s2_l_event;
			lax_event4.renderer.material.mainTexture = Textures.s2_l_event;
			lax_event5.renderer.material.mainTexture = Textures.s2_l_event;
			event1.renderer.material.mainTexture = Textures.s2_f_event;
		}
		// The overlay rects are computed before InitGame, which may open the overlay-free main
		// menu or the opening.
		InitRecomend();
		InitGame();
	}

	public virtual void InitRecomend()
	{
		_storelink_view = false;
		// Sized from a 640-pixel reference width. At Screen.width 640, w is 520 and h is 520 ×
		// 1.378 ≈ 716.6, centred on screen.
		float w = (Screen.width / 640f) * 520f;
		float h = w * 1.378f;
		_rect_view = new Rect(Screen.width/2 - w/2, Screen.height/2 - h/2, w, h);
		w = _rect_view.width / 5f;
		h = w * 1.2f;
		// The back button is a fifth of the view width, 1.2 times as tall, and sits at the view's
		// bottom-left. At width 640 it is 104 × 124.8.
		_rect_back = new Rect(_rect_view.xMin, _rect_view.yMax-h, w, h);
		w = _rect_view.width * 0.8f;
		h = w * 0.5f;
		// Three link rects, each 0.8 of the view width and half as tall, are stacked downward from
		// the back button's right edge. The first is offset h/2.5 from the top, which is 83.2 at
		// width 640.
		_rect_alpaca = new Rect(_rect_back.xMax, _rect_view.yMin + h/2.5f, w, h);
		_rect_alpaca2 = new Rect(_rect_alpaca.xMin, _rect_alpaca.yMax, w, h);
		_rect_giraffe = new Rect(_rect_alpaca2.xMin, _rect_alpaca2.yMax, w, h);
	}

	public virtual void InitGame()
	{
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		mainMenu.SetActiveRecursively(true);
		endparticle.Pause();
		endwall.SetActiveRecursively(false);
		objEnding.SetActiveRecursively(false);
		// Caches the daytime animations and land texture that SetDaytime puts back. These must be
		// read while daytime visuals are on, which is why EndingFin calls SetDaytime before
		// InitGame.
		_treeAnim = _tree.Animation;
		_leafAnim = _leaf.Animation;
		_bg_f_treeAnim = _bg_f_tree.Animation;
		_bg_b_treeAnim = _bg_b_tree.Animation;
		tex_land = (Texture2D)objLand.renderer.material.mainTexture;
		// Restores the saved phase. The sub-phase always restarts at NOTHING.
		m_state = PlayerPrefs.GetInt (".S2MAINSTATE", 0);
		s_state = (int)SUB_STATE.NOTHING;
		collect_bar.sliderValue = 0;

		// GHOST
		ghost.StopRun();

		// 出荷するとき
		if(m_state == (int)MAIN_STATE.MAKE)
			m_state = (int)MAIN_STATE.COLLECTEND;
		// 完成したけど、まだ完成してないとき
		if(m_state == (int)MAIN_STATE.NOTOUCH && GameData.OBJLV != GameData.OBJLVMAX)
			m_state = (int)MAIN_STATE.COLLECTEND;

		// By this point a saved MAKE has become COLLECTEND, so a restart during the drain leaves
		// the finished collect waiting for another press. A saved NOTOUCH below the top level is
		// handled the same way.
		if(m_state == (int)MAIN_STATE.NEUTRAL)
		{
			_btCollect.Animation = Animations.p_start;
		}
		else if(m_state == (int)MAIN_STATE.COLLECT)
		{
			_btCollect.Animation = Animations.p_work;
			string endTime = PlayerPrefs.GetString (".COLLECT_ENDTIME");
			// With no saved end time, the end becomes "now", so GetProgressTime reports full at
			// once and the check below finishes the collect.
			if(endTime != string.Empty)
				collect_end_time = Convert.ToInt64 (endTime);
			else
				collect_end_time = System.DateTime.Now.Ticks;
			collect_bar.sliderValue = GetProgressTime();
			// Only a full reading ends the collect here. A partial one stays in COLLECT for Update
			// to finish.
			if(collect_bar.sliderValue == GameData.COLLECT_SLIDER_MAX)
			{
				SetMainState((int)MAIN_STATE.COLLECTEND);
				// ボタンを変更
				_btCollect.Animation = Animations.p_make;
			}
		}
		else if(m_state == (int)MAIN_STATE.COLLECTEND)
		{
			_btCollect.Animation = Animations.p_make;
			collect_bar.sliderValue = 1;
		}

		SetCollectGauge(collect_bar.sliderValue);
		SetProgressObj();

		// Every child starts on its remembered field slot before any movement is chosen.
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].Init(i, field00[childPos[i]].transform.position);

		if(m_state == (int)MAIN_STATE.NEUTRAL || m_state == (int)MAIN_STATE.COLLECTEND || m_state == (int)MAIN_STATE.NOTOUCH)
		{
			for(int i = 0; i < GameData.CHILDMAX; i ++)
				SetAction(i);
			ghost.StartRun();
		}
		else if(m_state == (int)MAIN_STATE.COLLECT)
		{
			// In COLLECT, only the first PLAYERMAX children wander. StartCollect sends the
			// children from the level's split index upward to the collect spot.
			for(int i = 0; i < PLAYERMAX; i ++)
				SetAction(i);
			StartCollect();
			ghost.StartRun();
		}
		// ChangeObjLevel and ForceEventCheck run after the phase is chosen. ForceEventCheck can
		// still switch the phase to NOTOUCH when a forced event is pending.
		ChangeObjLevel();
		ForceEventCheck();

		GameSounds.PlayBGM(audio);
		// A ".INITGAME" value of 0 means the opening hasn't been seen yet. The menu stays hidden
		// until OpeningEnd sets the flag to 1.
		if(PlayerPrefs.GetInt(".INITGAME", 0) == 0)
		{
			mainMenu.SetActiveRecursively(false);
			effect.StartOpening();
		}
		// Every level from 14 to 18 calls StartChildAction, which disables the children that don't
		// appear at that level.
		if(GameData.OBJLV == 14)
		{
			StartChildAction();
		}
		else if(GameData.OBJLV == 15)
		{
			StartChildAction();
		}
		else if(GameData.OBJLV == 16)
		{
			StartChildAction();
		}
		else if(GameData.OBJLV == 17)
		{
			StartChildAction();
		}
		else if(GameData.OBJLV == 18)
		{
			StartChildAction();
		}
	}

	public virtual void OpeningEnd()
	{
		// ".PLAYEND" is raised by EndingFin, so this is true after at least one completed ending.
		if (1 <= PlayerPrefs.GetInt (".PLAYEND", 0))
			isShowPR = true;
		mainMenu.SetActiveRecursively(true);
		diary.OnBtDiary();
		PlayerPrefs.SetInt(".INITGAME", 1);
		PlayerPrefs.Save();
	}


	// 行動させる
	public virtual void SetAction(int i)
	{
		// Children hidden at the current level are deactivated instead of moved: children 1 and 2
		// at level 15, child 2 from level 16, and child 3 from level 17.
		if(GameData.OBJLV == 15)
			if(i == 1 || i == 2)
				{child[i].DoInactive(); return;}

		if(GameData.OBJLV >= 16 && i == 2)
			{child[i].DoInactive(); return;}
		else if(GameData.OBJLV >= 17 && i == 3)
			{child[i].DoInactive(); return;}

		// Picks a field slot through GetNextPosField0, which also updates childPos. If the slot is
		// the current one the child stands still; otherwise it walks there.
		int start = childPos[i];
		int target = GetNextPosField0(i);
		if(start == target)
			child[i].Stop();
		else
			child[i].Move(field00[target].transform.position);
	}

	public virtual void EndActionNotice(int i)
	{
		// Called when a child finishes a field move. It picks the next move in every phase except
		// MAKE, so children stop once the build starts.
		if(m_state == (int)MAIN_STATE.NEUTRAL || m_state == (int)MAIN_STATE.COLLECT || m_state == (int)MAIN_STATE.COLLECTEND || m_state == (int)MAIN_STATE.NOTOUCH)
			SetAction(i);
	}

	// 次の行動位置をランダムに獲得
	public virtual int GetNextPosField0(int i)
	{
		// Loops until it gets a slot. Each pass either keeps the child in place (a one-in-three
		// chance) or draws a random slot. A free slot is claimed and the old slot released. A slot
		// the child already owns is simply taken. A slot held by another child causes another
		// draw.
		int ret = -1;
		int num = 0;
		bool judge = true;
		while(judge)
		{
			// The integer Random.Range excludes its upper bound, so it yields 0, 1 or 2. That
			// gives a one-in-three chance to stay, which also ensures the loop ends.
			if(UnityEngine.Random.Range(0, 3) == 0)
			{
				judge = false;
				ret = childPos[i];
			}
			else 
			{
				num = UnityEngine.Random.Range(0, GameData.FIELD00MAX);
				if(field00Chk[num] == -1)
				{
					judge = false;
					field00Chk[num] = i;
					// A childPos of -1 means the child held no slot yet, so there is nothing to
					// release.
					if(childPos[i] != -1)
						field00Chk[childPos[i]] = -1;
					childPos[i] = num;
					ret = num;
				}
				else if(field00Chk[num] == i)
				{
					judge = false;
					childPos[i] = num;
					ret = num;
				}
			}
		}
		return ret;
	}

	public override void Update()
	{
		// web連携のタッチイベント
		if(_storelink_view)
		{
			if (Input.GetMouseButtonUp(0))
			{
				// Input.mousePosition has its origin at the bottom-left while GUI rects use the
				// top-left, so y is flipped before hit-testing.
				Vector3 mousePos = new Vector3 (Input.mousePosition.x, Screen.height-Input.mousePosition.y);
				if (_rect_back.Contains(mousePos))
				{
					// Closing the overlay re-enables the buttons that AlpacaDisp turned off.
					GameSounds.PlayBt (audio);
					_texture = null;
					_storelink_view = false;
					AlpacaUnDisp();
				}
				else if (_rect_alpaca.Contains(mousePos))
				{
					RequestURLAlpaca();
				}else if (_rect_alpaca2.Contains(mousePos))
				{
					RequestURLAlpaca2();
				}else if (_rect_giraffe.Contains(mousePos))
				{
					RequestURLGiraffe();
				}
			}
		}
		// 待機状態
		if(m_state == (int)MAIN_STATE.NEUTRAL)
		{

		}
		// 作り中
		else if(m_state == (int)MAIN_STATE.COLLECT)
		{
			// ゲージを上げる
			collect_bar.sliderValue = GetProgressTime();
			// ゲージを数値表示する
			SetCollectGauge(collect_bar.sliderValue);
			// 遷移中の画像を変える
			SetProgressObj();
			// 封筒を使う（完成）
			if(collect_bar.sliderValue >= 1)
			{
				// 採集終了
				CollectFinish();
				SetMainState((int)MAIN_STATE.COLLECTEND);
				// ボタンを変更
				_btCollect.Animation = Animations.p_make;
			}
		}
		// 出し中
		else if(m_state == (int)MAIN_STATE.COLLECTEND)
		{
			// うごきはbtn処理
		}
		// 出荷中
		else if(m_state == (int)MAIN_STATE.MAKE)
		{
			// 封筒を手放す
			if(collect_bar.sliderValue > 0)
			{
				// Drains the gauge by 0.05 per frame, so a full bar empties in about 20 frames.
				collect_bar.sliderValue -= 0.05f;
				if(collect_bar.sliderValue <= 0)
				{
					collect_bar.sliderValue = 0;
					SetProgressObj();
					// The level rises only below OBJLVMAX. Once the bar reaches 0, the outer guard
					// stops this block from running again while the phase stays MAKE until
					// MakeingEndNotice changes it.
					if(GameData.OBJLV < GameData.OBJLVMAX)
					{
						GameData.OBJLV ++;
						// The scenario level is looked up from the new object level through
						// GameData.objLv2Level.
						GameData.LV = GameData.objLv2Level[GameData.OBJLV];
						MakingStart();
					}
				}
				SetCollectGauge(collect_bar.sliderValue);
			}
		}
		// Scene taps are handled every frame, after the phase logic.
		OnTouch();
	}

	// web連携のタッチイベント
	public virtual void OnGUI()
	{
		// Draws the overlay texture into _rect_view each GUI pass while it is open. Update handles
		// the taps on it.
		if(_storelink_view)
		{
			GUI.DrawTexture(_rect_view, _texture);
		}
	}

	// 集めるボタン
	public virtual void OnBtCollect()
	{
		// In NEUTRAL, a press starts a timed collect. In COLLECTEND, a press starts the build
		// drain. In any other phase the press is ignored.
		if(m_state == (int)MAIN_STATE.NEUTRAL)
		{
			GameSounds.PlayBt (audio);
			// The end time is stored before the phase changes, so Update's first reading in
			// COLLECT already has a valid end.
			SetCollectTime();
			_btCollect.Animation = Animations.p_work;
			// 集める開始
			SetMainState((int)MAIN_STATE.COLLECT);
			timer = 0;
			StartCollect();
		}
		else if(m_state == (int)MAIN_STATE.COLLECTEND)
		{
			GameSounds.PlayBt (audio);
			// 出荷作業
			SetMainState((int)MAIN_STATE.MAKE);
			// p_notouch on the button marks that presses do nothing until MakeingEndNotice.
			_btCollect.Animation = Animations.p_notouch;
		}
	}

	public virtual void SetMainState(int s)
	{
		m_state = s;
		// Saved at once so a restart sees the new phase.
		PlayerPrefs.SetInt(".S2MAINSTATE", m_state);
		PlayerPrefs.Save ();
	}

	public virtual void SetSubState(int s)
	{
		// Persists under ".S2SUBSTATE". InitGame does not read this key back.
		s_state = s;
		PlayerPrefs.SetInt(".S2SUBSTATE", s_state);
		PlayerPrefs.Save ();
	}

	public virtual void SetCollectGauge(float g)
	{
		// For example, g = 0.07 gives percent 7 and the digits "007". The hundreds digit is blank,
		// the tens is blanked because it is a leading zero, and the units shows 7. At g = 1 the
		// value is "100", and all three digits show because percent is at least 100.
		int percent = Mathf.FloorToInt(g * 100f);

		// 3桁目
		if(percent >= 100)
			gauge_num[0].spriteName = sprite_num[1];
		else
			gauge_num[0].spriteName = sprite_num[NUMBERNULL];

		// 2桁目と1桁目
		string digits = percent.ToString("000");
		// Only the tens (i = 1) and units (i = 2) digits are handled here. The hundreds digit was
		// set above.
		for(int i = 1; i < GAUGEDIGIT; i ++)
		{
			int num = int.Parse(digits.Substring(i, 1));
			gauge_num[i].spriteName = sprite_num[num];
			if(i == 1 && percent < 100 && num == 0)
				gauge_num[i].spriteName = sprite_num[NUMBERNULL];
			else
				gauge_num[i].spriteName = sprite_num[num];
		}
	}

	public virtual void SetCollectTime()
	{
		// The duration comes from COLLECT_TIME_MAX for the current object level and is added to
		// DateTime ticks. Both ends are saved as strings.
		long current = System.DateTime.Now.Ticks;
		collect_end_time = current + GameData.COLLECT_TIME_MAX[GameData.OBJLV];
		PlayerPrefs.SetString(".COLLECT_STARTTIME", current.ToString());
		PlayerPrefs.SetString(".COLLECT_ENDTIME", collect_end_time.ToString());
		PlayerPrefs.Save ();
	}

	public virtual float GetProgressTime()
	{
		// Returns COLLECT_SLIDER_MAX once the end time has passed. Otherwise it takes the elapsed
		// ticks, converts them to 0.1-second units, and scales by roop = COLLECT_TIME_MAX /
		// COLLECT_TIME. For example, with COLLECT_TIME_MAX at 600,000,000 ticks (60 s) and
		// COLLECT_TIME at 10,000,000, roop is 60. After 30 s the elapsed value is 300 units, and
		// the slider is 0.1 / 60 × 300 = 0.5.
		float slider = GameData.COLLECT_SLIDER_MAX;
		long current = System.DateTime.Now.Ticks;
		if(current >= collect_end_time)
			slider = GameData.COLLECT_SLIDER_MAX;
		else
		{
			long diff = GameData.COLLECT_TIME_MAX[GameData.OBJLV] - (collect_end_time - current);
			// 1,000,000 ticks of 100 ns each make 0.1 second.
			diff /= 1000L*1000L;
			float roop = GameData.COLLECT_TIME_MAX[GameData.OBJLV] / GameData.COLLECT_TIME;
			slider = (0.1f / roop) * diff;
		}
		return slider;
	}

	// 全般のタッチ処理
	public virtual void OnTouch()
	{
		// The post-ending tap is checked first, so it works in any phase.
		if(endingFin && Input.GetMouseButtonDown (0))
		{
			endingFin = false;
			EndingFin();
		}
		// During the build drain and during a forced event, scene objects don't react to taps.
		if(m_state == (int)MAIN_STATE.MAKE)
			return;
		if(s_state == (int)SUB_STATE.EVENT)
			return;
		if(Input.GetMouseButtonDown (0))
		{
			Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			GameObject obj = GetRaycastObj(Camera.main, pos);
			if(obj != null)
			{
				// The tapped object is matched by GameObject name, so renaming these scene objects
				// breaks the dispatch.
				if(obj.name == "force_event")
					OnTouchForced();
				else if(obj.name == "event_base")
					OnTouchBase();
				else if(obj.name == "event_bath")
					OnTouchBath();
				else if(obj.name == "event_glass")
					OnTouchGlass();
				else if(obj.name == "event_sofa")
					OnTouchSofa();
				else if(obj.name == "event_swing")
					OnTouchSwing();
			}
		}
	}

	// イベント発生
	public virtual void OnTouchForced()
	{
		GameSounds.PlayBt (audio);
		// The marker and both event visuals are hidden before the event starts, so the marker
		// can't be tapped twice.
		forceEvent.SetActiveRecursively(false);
		event1.SetActiveRecursively(false);
		event2.SetActiveRecursively(false);
		ForceEventStart();
	}

	// 土台
	public virtual void OnTouchBase()
	{
		// The base accepts children from scenario level 5, except at object level 18.
		if(GameData.OBJLV == 18)
			return;
		if(GameData.LV >= 5)
		{
			GameSounds.PlayBt (audio);
			SetTarget((int)TARGET.BASE);
			lax_event1.SetActiveRecursively(false);
			// Saving the acknowledgement stops ChangeObjLevel from showing this marker again.
			PlayerPrefs.SetInt(".L_ATENTION5", 1);
			PlayerPrefs.Save ();
		}
	}

	// ブランコ
	public virtual void OnTouchSwing()
	{
		if(GameData.OBJLV >= 17)
			return;
		// The swing also needs the level-6 forced event to be finished, and is off from object
		// level 17.
		if(GameData.LV >= 6 && 1 == PlayerPrefs.GetInt (".F_EVENT_DONE6", 0) )
		{
			GameSounds.PlayBt (audio);
			SetTarget((int)TARGET.SWING);
			lax_event2.SetActiveRecursively(false);
			PlayerPrefs.SetInt(".L_ATENTION6", 1);
			PlayerPrefs.Save ();
		}
	}

	// 風呂桶
	public virtual void OnTouchBath()
	{
		if(GameData.OBJLV == 18)
			return;
		// The bath needs scenario level 7 and the level-7 forced event to be finished.
		if(GameData.LV >= 7 && 1 == PlayerPrefs.GetInt (".F_EVENT_DONE7", 0))
		{
			GameSounds.PlayBt (audio);
			SetTarget((int)TARGET.BATH);
			lax_event3.SetActiveRecursively(false);
			PlayerPrefs.SetInt(".L_ATENTION7_1", 1);
			PlayerPrefs.Save ();
		}
	}

	// ソファー
	public virtual void OnTouchSofa()
	{
		// The sofa is also closed at object level 13, and it shares the bath's level-7 condition.
		if(GameData.OBJLV == 13)
			return;
		if(GameData.OBJLV == 18)
			return;

		if(GameData.LV >= 7 && 1 == PlayerPrefs.GetInt (".F_EVENT_DONE7", 0))
		{
			GameSounds.PlayBt (audio);
			SetTarget((int)TARGET.SOFA);
			lax_event4.SetActiveRecursively(false);
			PlayerPrefs.SetInt(".L_ATENTION7_2", 1);
			PlayerPrefs.Save ();
		}
	}

	// 歯磨き用のガラス
	public virtual void OnTouchGlass()
	{
		if(GameData.OBJLV == 18)
			return;
		// The glass opens at scenario level 8 and is closed at object level 18.
		if(GameData.LV >= 8)
		{
			GameSounds.PlayBt (audio);
			SetTarget((int)TARGET.GLASS);
			lax_event5.SetActiveRecursively(false);
			PlayerPrefs.SetInt(".L_ATENTION8", 1);
			PlayerPrefs.Save ();
		}
	}

	public virtual int isLadderAnim(int c_id, int t_id)
	{
		// Only a hop between LADDER_T (3) and LADDER_B (4), in either direction, uses the ladder
		// animation. Every other hop walks.
		int ret = Animations.C_WALK;
		if(c_id == 4 && t_id == 3)
			ret = Animations.C_LADDER;
		else if(t_id == 4 && c_id == 3)
			ret = Animations.C_LADDER;
		return ret;
	}

	// 子供に集客地点を教える
	public virtual void SetTarget(int id)
	{
		// During a forced event no child can be sent. A target that already holds CHILDMAX
		// children is full.
		if(s_state == (int)SUB_STATE.EVENT)
			return;
		if(target_num[id] == GameData.CHILDMAX)
			return;
		bool judge = false;
		int max = 0;
		int start = 0;
		// Below level 14 the eligible children start at index 0, at levels 14 and 15 at index 3,
		// and from 16 at index 4. The upper bound is PLAYERMAX during COLLECT and CHILDMAX
		// otherwise. When start is not below max, such as COLLECT at level 14 or higher, the loop
		// doesn't run, i stays at start, and the fallback below is skipped.
		if(GameData.OBJLV < 14)
        {
			max = m_state == (int)MAIN_STATE.COLLECT ? PLAYERMAX : GameData.CHILDMAX;
			start = 0;
        }
		else if(GameData.OBJLV == 14 || GameData.OBJLV == 15)
        {
			max = m_state == (int)MAIN_STATE.COLLECT ? PLAYERMAX : GameData.CHILDMAX;
			start = 3;
        }
		else if(GameData.OBJLV >= 16)
        {
			max = m_state == (int)MAIN_STATE.COLLECT ? PLAYERMAX : GameData.CHILDMAX;
			start = 4;
		}

		int i;
		// The first pass takes the lowest-indexed eligible child with no target. That child is
		// treated as starting from FIELD.
		for(i = start; i < max && judge == false; i ++)
		{
			if(-1 == target_id[i])
			{
				start_id[i] = (int)TARGET.FIELD;
				current_id[i] = start_id[i];
				target_id[i] = id;
				route_index[i] = 0;
				// For example, sending a free child to SOFA (7) uses route_map[0][7] = {6,7}. The
				// child first walks to route[TABLE] without the ladder animation.
				int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
				child[i].EventLax(route[route_map[start_id[i]][target_id[i]][route_index[i]]].transform.position, anim, lax_speed);
				// The count moves from FIELD to the new target, keeping target_num in step with
				// target_id.
				target_num[start_id[i]] --;
				target_num[id] ++;
				judge = true;
			}
		}

		// 空いている子供がいなかったら
		if(i == max && !judge)
		{
			// Fallback when every eligible child is busy. It draws random children until it finds
			// one that is neither heading to nor at this target, and redirects it.
			judge = false;
			int sum = 0;
			while(!judge)
			{
				int first = 0;
				if(GameData.OBJLV < 14)
					first = 0;
				else if(GameData.OBJLV == 14 || GameData.OBJLV == 15)
					first = 3;
				else
					first = 4;
				// Every child in this range already has a target, because the first pass found
				// none free, so target_num[target_id[i]] below has a valid index.
				i = UnityEngine.Random.Range(first, max);
				if(target_id[i] != id && current_id[i] != id)
				{
					// Re-anchors a child caught on the ladder so the new route starts from a row
					// of route_map that makes sense. For BASE or GLASS, a child whose last
					// waypoint was LADDER_T is counted as at LADDER_B, and route_map[4][1] = {3,1}
					// then climbs again. For the other targets the ladder ends are mirrored.
					if(id == (int)TARGET.BASE || id == (int)TARGET.GLASS)
					{
						if(current_id[i] == (int)TARGET.LADDER_T)
							current_id[i] = (int)TARGET.LADDER_B;
						else if((int)TARGET.LADDER_B == current_id[i] && route_map[start_id[i]][target_id[i]][route_index[i]] != (int)TARGET.LADDER_T)
							current_id[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
					}
					else
					{
						if(current_id[i] == (int)TARGET.LADDER_B)
							current_id[i] = (int)TARGET.LADDER_T;
						else if((int)TARGET.LADDER_T == current_id[i] && route_map[start_id[i]][target_id[i]][route_index[i]] != (int)TARGET.LADDER_B)
							current_id[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
					}
					start_id[i] = current_id[i];
					target_num[target_id[i]] --;
					// A child resting at an event spot is released from that EventObj before it
					// leaves.
					if(eventlax[i] != -1)
					{
						eventlax[i] = -1;
						ReleaseChild(target_id[i]);
					}
					target_id[i] = id;
					route_index[i] = 0;
					int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
					child[i].EventLax(route[route_map[start_id[i]][target_id[i]][route_index[i]]].transform.position, anim, lax_speed);
					target_num[id] ++;
					judge = true;
				}
				sum ++;
				// After CHILDMAX + 1 draws the method gives up, even if no child was redirected.
				if(sum == GameData.CHILDMAX + 1)
					judge = true;
			}
		}
	}

	// 経路に到着したとき
	public virtual void ArriveTargetNotice(int i)
	{
		// Called each time a child reaches its current waypoint. The route ends when the next slot
		// is past ROUTEMAX or holds -1.
		if(route_index[i]+1 == ROUTEMAX || route_map[start_id[i]][target_id[i]][route_index[i]+1] == -1)
		{
			if(target_id[i] == (int)TARGET.FIELD)
			{
				// Back on the field, SetAction picks a new slot and walk. target_id then becomes
				// -1, which frees the child for SetTarget.
				SetAction(i);
				current_id[i] = target_id[i];
				target_id[i] = -1;
			}
			else
			{
				// At an event spot, the child starts its resting action and is registered with the
				// matching EventObj. eventlax records the spot so EventLaxFinish can find the
				// child.
				child[i].EventLaxStart();
				eventlax[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
				AddChild(target_id[i]);
				current_id[i] = target_id[i];
			}
		}
		else
		{
			// Otherwise the child advances one waypoint and walks to the next one.
			current_id[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
			route_index[i] ++;
			GameObject obj = null;
			// A FIELD waypoint means the child's own field slot. For example, on BASE→FIELD
			// {3,4,0}, after reaching LADDER_B the child heads to field00[childPos[i]].
			if(route_map[start_id[i]][target_id[i]][route_index[i]] == (int)TARGET.FIELD)
				obj = field00[childPos[i]];
			else
				obj = route[route_map[start_id[i]][target_id[i]][route_index[i]]];
			int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
			child[i].EventLax(obj.transform.position, anim, lax_speed);
		}
	}

	public virtual void AddChild(int id)
	{
		// TABLE and the ladder ends have no EventObj here, so those ids are ignored.
		if(id == (int)TARGET.SWING)
			swing.AddChild(id);
		else if(id == (int)TARGET.SOFA)
			sofa.AddChild(id);
		else if(id == (int)TARGET.BATH)
			bath.AddChild(id);
		else if(id == (int)TARGET.BASE)
			box.AddChild(id);
		else if(id == (int)TARGET.GLASS)
			glass.AddChild(id);
	}

	public virtual void ReleaseChild(int id)
	{
		if(id == (int)TARGET.SWING)
			swing.ReleaseChild();
		else if(id == (int)TARGET.SOFA)
			sofa.ReleaseChild();
		else if(id == (int)TARGET.BATH)
			bath.ReleaseChild();
		else if(id == (int)TARGET.BASE)
			box.ReleaseChild();
		else if(id == (int)TARGET.GLASS)
			glass.ReleaseChild();
	}

	public virtual void EventLaxFinish(int id)
	{
		// Called when the event at spot id ends. Every child resting there is sent back toward
		// FIELD along route_map[id][FIELD].
		for(int i = 0; i < GameData.CHILDMAX; i ++)
		{
			if(eventlax[i] == id)
			{
				eventlax[i] = -1;
				start_id[i] = id;
				target_id[i] = (int)TARGET.FIELD;
				route_index[i] = 0;
				GameObject obj = null;
				if(route_map[start_id[i]][target_id[i]][route_index[i]] == (int)TARGET.FIELD)
					obj = field00[childPos[i]];
				else
					obj = route[route_map[start_id[i]][target_id[i]][route_index[i]]];
				int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
				// The speed drops by 20 per child index, so children leaving together walk apart.
				child[i].EventLax(obj.transform.position, anim, lax_speed-20*i);
				target_num[id] --;
				target_num[target_id[i]] ++;
			}
		}
	}

	public virtual void StartCollect()
	{
		// Sends the children from the level's split index up to CHILDMAX toward FADE at speed 300
		// - 20·i. The lower-indexed children keep wandering on the field.
		int target = (int)TARGET.FADE;
		int max = 0;
		if(GameData.OBJLV < 14)
			max = WORKERTOP;
		else if(GameData.OBJLV == 14 || GameData.OBJLV == 15)
			max = 3;
		else if(GameData.OBJLV >= 16)
			max = 4;
		// そのとき子供がいる場所
		for(int i = max; i < GameData.CHILDMAX; i ++)
		{
			// A child interrupted on the ladder is re-anchored to a ladder end before its current
			// position becomes the start of the new route.
			if(current_id[i] == (int)TARGET.LADDER_B)
				current_id[i] = (int)TARGET.LADDER_T;
			else if((int)TARGET.LADDER_T == current_id[i] && route_map[start_id[i]][target_id[i]][route_index[i]] != (int)TARGET.LADDER_B)
				current_id[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
			start_id[i] = current_id[i];
			// Children with no target (-1) have no target count to give back.
			if(target_id[i] != -1)
				target_num[target_id[i]] --;
			if(eventlax[i] != -1)
			{
				eventlax[i] = -1;
				ReleaseChild(target_id[i]);
			}
			target_id[i] = target;
			route_index[i] = 0;
			int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
			// Collect routes always end at FADE (10), and no entry in that column passes through
			// FIELD, so route[] is indexed directly.
			child[i].Collect(route[route_map[start_id[i]][target_id[i]][route_index[i]]].transform.position, anim, 300-(20*i));
			target_num[target] ++;
		}
	}

	public virtual void FadeNotice (int i)
	{
		// Same end-of-route test as ArriveTargetNotice. At the collect spot the child starts
		// collecting, and the child at the split index also starts the worker.
		if(route_index[i]+1 == ROUTEMAX || route_map[start_id[i]][target_id[i]][route_index[i]+1] == -1)
		{
			child[i].CollectStart();
			eventlax[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
			int max = 0;
			if(GameData.OBJLV < 14)
				max = WORKERTOP;
			else if(GameData.OBJLV == 14 || GameData.OBJLV == 15)
				max = 3;
			else if(GameData.OBJLV >= 16)
				max = 4;
			// Only the lowest collecting index starts the worker, so it starts once per collect.
			if(i == max)
				worker.StartWork();
			current_id[i] = target_id[i];
		}
		else
		{
			current_id[i] = route_map[start_id[i]][target_id[i]][route_index[i]];
			route_index[i] ++;
			GameObject obj = null;
			obj = route[route_map[start_id[i]][target_id[i]][route_index[i]]];
			int anim = isLadderAnim(current_id[i], route_map[start_id[i]][target_id[i]][route_index[i]]);
			child[i].Collect(obj.transform.position, anim, 300-(20 * i));
		}
	}

	public virtual void CollectFinish()
	{
		// Stops the worker and routes every collecting child from FADE back to FIELD. It also
		// resets each child's eventlax and moves its count from FADE to FIELD.
		worker.EndWork();
		int max = 0;
		if(GameData.OBJLV < 14)
			max = WORKERTOP;
		else if(GameData.OBJLV == 14 || GameData.OBJLV == 15)
			max = 3;
		else if(GameData.OBJLV >= 16)
			max = 4;
		for(int i = max; i < GameData.CHILDMAX; i ++)
		{
			eventlax[i] = -1;
			start_id[i] = (int)TARGET.FADE;
			target_id[i] = (int)TARGET.FIELD;
			route_index[i] = 0;
			GameObject obj = null;
			// route_map[FADE][FIELD] starts with COLLECT (9), not FIELD, so the first leg uses
			// route[9].
			if(route_map[start_id[i]][target_id[i]][route_index[i]] == (int)TARGET.FIELD)
				obj = field00[childPos[i]];
			else
				obj = route[route_map[start_id[i]][target_id[i]][route_index[i]]];
			child[i].CollectEnd(obj.transform.position, 300-(20*i));
			target_num[(int)TARGET.FADE] --;
			target_num[target_id[i]] ++;
		}
	}

	public virtual void SetProgressObj()
	{
		// Maps the gauge to one of six progress textures. Values up to 0.18, and values above 1,
		// use stage 0. For example, 0.5 falls in (0.45, 0.6] and shows stage 2.
		if(collect_bar.sliderValue > 0.18f && collect_bar.sliderValue <= 0.45f)
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[1];
		else if(collect_bar.sliderValue > 0.45f && collect_bar.sliderValue <= 0.6f)
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[2];
		else if(collect_bar.sliderValue > 0.6f && collect_bar.sliderValue <= 0.75f)
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[3];
		else if(collect_bar.sliderValue > 0.75f && collect_bar.sliderValue <= 0.9f)
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[4];
		else if(collect_bar.sliderValue > 0.9f && collect_bar.sliderValue <= 1.0f)
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[5];
		else
			progressObj.renderer.material.mainTexture = Textures.s2_prog_lv[0];
	}

	// 子供の採集を終了させて作業させる
	public virtual void MakingStart()
	{
		// Runs right after Update raises OBJLV, so every level check here sees the new level.
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		// サブメニューのボタンを無効化
		btDiary.isEnabled = false;
		// 残っている子供を無効化
		bath.StopLaxEvent();
		box.StopLaxEvent();
		glass.StopLaxEvent();
		sofa.StopLaxEvent();
		swing.StopLaxEvent();

		// 完成で無効化
		if(GameData.OBJLV == 14 )
		{
			// At level 14 children 0 to 2 leave their routes, and at level 16 child 3 does.
			// ForcedStopChild clears their targets and counts.
			ForcedStopChild(0);
			ForcedStopChild(1);
			ForcedStopChild(2);
		}
		else if(GameData.OBJLV == 16 )
			ForcedStopChild(3);

		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoInactive();
		// The ghost keeps running only at level 14.
		if(GameData.OBJLV != 14)
			ghost.StopRun();
		// MakeObj starts the build animations. Levels 16 and 18 add their storm effects on top.
		MakeObj();
		if (GameData.OBJLV == 16)
			BabyEffect ();
		if (GameData.OBJLV == 18)
			CarEffect ();
	}

	public virtual void MakeingEndNotice()
	{
		// Called after the build ends. It saves the new object and scenario levels, then returns
		// to NEUTRAL, or to NOTOUCH at the top level.
		PlayerPrefs.SetInt(".OBJECTLV", GameData.OBJLV);
		PlayerPrefs.SetInt(".SCENARIOLV", GameData.LV);
		PlayerPrefs.Save();
		if(GameData.OBJLV < GameData.OBJLVMAX)
		{
			SetMainState((int)MAIN_STATE.NEUTRAL);
			_btCollect.Animation = Animations.p_start;
		}
		else
		{
			SetMainState((int)MAIN_STATE.NOTOUCH);
			_btCollect.Animation = Animations.p_notouch;
		}
		if(GameData.OBJLV == 15)
			GameSounds.PlayStop (audio);
		if(GameData.OBJLV == 16)
		{
			effect.StopStorm();
			GameSounds.PlayNormalRain (audio);
		}
		if(GameData.OBJLV == 18)
			GameSounds.PlayRain (audio);
		ChangeObjLevel();
		// Opens diary page 0. DiaryEndNotice continues the flow.
		diary.DispDiary(0);
	}

	public virtual void DiaryEndNotice()
	{
		// A forced event, if pending, is shown first. Level 14 then plays the sand storm, and
		// EndSandStorm later restarts the children.
		ForceEventCheck();
		if(GameData.OBJLV == 14)
			RabitEffect();
		else
			StartChildAction();
	}

	public virtual void StartChildAction()
	{
		// Activates or deactivates each child for the level. At 14 and 15, children 1 and 2 are
		// off. From 16, children 2 and 3 are off. At 17, child 1 is off and child 0 plays its down
		// action. At 18 all are off. Every other child is activated.
		for(int i = 0; i < GameData.CHILDMAX; i ++)
		{
			if(GameData.OBJLV == 14)
				if(i == 1 || i == 2)
					{child[i].DoInactive(); continue;}
			
			if(GameData.OBJLV == 15)
				if(i == 1 || i == 2)
					{child[i].DoInactive(); continue;}
			
			if(GameData.OBJLV >= 16 && i == 2)
			{
				child[i].DoInactive(); continue;
			}
			else if(GameData.OBJLV >= 16 && i == 3)
			{
				child[i].DoInactive(); continue;
			}
			else if(GameData.OBJLV == 17 && i == 1)
			{
				child[i].DoInactive(); continue;
			}
			else if(GameData.OBJLV == 17 && i == 0)
			{
				child[i].DoActive();
				child[i].DownAction(); continue;
			}
			else if(GameData.OBJLV == 18)
			{
				child[i].DoInactive(); continue;
			}
			child[i].DoActive();
		}
		// Only the children shown for levels 14 to 17 are set walking here, along with each
		// level's sound and weather.
		if(GameData.OBJLV == 14)
			SetAction(0);
		else if(GameData.OBJLV == 15)
		{
			GameSounds.PlayStop (audio);

			SetAction(0);
		}
		else if(GameData.OBJLV == 16)
		{
			SetAction(0);
			SetAction(1);

			GameSounds.PlayNormalRain (audio);
			effect.StartRain();
		}
		else if(GameData.OBJLV == 17)
		{
			SetAction(1);
			
			GameSounds.PlayNormalRain (audio);
			effect.StartRain();
			effect.StartNight();
		}
		
		// Level 18 runs every ghost with the storm. Every other level only restarts the running
		// ghost.
		if(GameData.OBJLV == 18)
		{
			ghost.StartAll();
			
			effect.StartStorm();
			GameSounds.PlayRain (audio);
		}
		else
			ghost.StartRun();
	}

	/// <summary>
	/// START DO INACTIVE 
	/// </summary>
	public virtual void ForcedStopChild(int i)
	{
		// Only a child with a target is changed. Its count goes back to FIELD, its route is
		// cleared, and it is stopped.
		if(target_id[i] != -1)
		{
			target_num[target_id[i]] --;
			target_num[(int)TARGET.FIELD] ++;
			current_id[i] = (int)TARGET.FIELD;
			route_index[i] = 0;
			target_id[i] = -1;
			child[i].ForcedStop();
		}
	}

	public virtual void EndSandStorm()
	{
		// Brings back the menu and BGM after the storm that RabitEffect starts, then applies the
		// level and restarts the children.
		mainMenu.SetActiveRecursively(true);
		GameSounds.PlayBGM(audio);
		ChangeObjLevel();
		StartChildAction();
	}

	public virtual void RabitEffect()
	{
		// Storm at level 14: markers, menu and children are hidden, and every scene piece except
		// sofa is turned off.
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		mainMenu.SetActiveRecursively(false);
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoInactive();
		
		GameSounds.PlaySandLong(audio);
		effect.SandStorm();
		SetStorm();
		
		@base.DoInactive();
		roof.DoInactive();
		base_shadow.DoInactive();
		bath.DoInactive();
		box.DoInactive();
		fence.DoInactive();
		glass.DoInactive();
		ladder.DoInactive();
		swing.DoInactive();
		table.DoInactive();
	}

	public virtual void BabyEffect()
	{
		// Storm at level 16: like RabitEffect, but the menu stays up, fence stays and sofa goes,
		// and a one-shot flash plays.
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoInactive();
		GameSounds.PlaySandLong (audio);
		effect.StartStorm();
		effect.SandStormOneShot(1);
		SetStorm();
		@base.DoInactive();
		roof.DoInactive();
		base_shadow.DoInactive();
		bath.DoInactive();
		box.DoInactive();
		glass.DoInactive();
		ladder.DoInactive();
		sofa.DoInactive();
		swing.DoInactive();
		table.DoInactive();
	}

	public virtual void CarEffect()
	{
		// Storm at level 18: only child 1 stays, waiting, while the ghost runs and the scene
		// pieces are turned off.
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		child[1].DoActive();
		child[1].WaitAction();
		ghost.StartRun();
		GameSounds.PlaySandLong (audio);
		effect.StartStorm();
		effect.SandStormOneShot(1);
		SetStorm();
		
		@base.DoInactive();
		roof.DoInactive();
		base_shadow.DoInactive();
		bath.DoInactive();
		box.DoInactive();
		glass.DoInactive();
		ladder.DoInactive();
		sofa.DoInactive();
		swing.DoInactive();
		table.DoInactive();
		ghost.StartRun();
	}

	public virtual void SetDaytime()
	{
		// Restores the animations and land texture cached in InitGame and swaps the night shadow
		// for the day shadows.
		_tree.Animation = _treeAnim;
		_leaf.Animation = _leafAnim;
		_bg_f_tree.Animation = _bg_f_treeAnim;
		_bg_b_tree.Animation = _bg_b_treeAnim;
		objLand.renderer.material.mainTexture = tex_land;
		objAllShadow.SetActiveRecursively(false);
		objBgTrShadow.SetActiveRecursively(true);
		_shadow_night.Pause();
		objTrShadow.SetActiveRecursively(true);
	}

	public virtual void SetNight()
	{
		// 木アニメーション
		_tree.Animation = Animations.tree_night;
		// Night uses the night tree animations reset to frame 0 and paused, so they hold still.
		// SetStorm uses the same assets but plays them.
		_tree.AnimFrame = 0;
		_tree.StartFrame = 0;
		_tree.PlayCount = 0;
		_tree.Pause ();
		
		// 木の葉アニメーション
		_leaf.Animation = Animations.leaf_night;
		_leaf.AnimFrame = 0;
		_leaf.StartFrame = 0;
		_leaf.PlayCount = 0;
		_leaf.Pause ();
		
		// 手前の樹アニメーション
		_bg_f_tree.Animation = Animations.bg_f_tree_night;
		_bg_f_tree.AnimFrame = 0;
		_bg_f_tree.StartFrame = 0;
		_bg_f_tree.PlayCount = 0;
		_bg_f_tree.Pause ();
		
		// 奥の樹アニメーション
		_bg_b_tree.Animation = Animations.bg_b_tree_night;
		_bg_b_tree.AnimFrame = 0;
		_bg_b_tree.StartFrame = 0;
		_bg_b_tree.PlayCount = 0;
		_bg_b_tree.Pause ();

		// 地面
		objLand.renderer.material.mainTexture = Textures.night_land;
		objBgTrShadow.SetActiveRecursively(false);
		objTrShadow.SetActiveRecursively(false);
		objAllShadow.SetActiveRecursively(true);


		_shadow_night.AnimFrame = 0;
		_shadow_night.StartFrame = 0;
		_shadow_night.PlayCount = 0;
		_shadow_night.Pause ();
	}

	public virtual void SetStorm()
	{
		// 木アニメーション
		_tree.Animation = Animations.tree_night;
		// Same setup as SetNight, but every animation plays.
		_tree.AnimFrame = 0;
		_tree.StartFrame = 0;
		_tree.PlayCount = 0;
		_tree.Play ();
		
		// 木の葉アニメーション
		_leaf.Animation = Animations.leaf_night;
		_leaf.AnimFrame = 0;
		_leaf.StartFrame = 0;
		_leaf.PlayCount = 0;
		_leaf.Play ();
		
		// 手前の樹アニメーション
		_bg_f_tree.Animation = Animations.bg_f_tree_night;
		_bg_f_tree.AnimFrame = 0;
		_bg_f_tree.StartFrame = 0;
		_bg_f_tree.PlayCount = 0;
		_bg_f_tree.Play ();
		
		// 奥の樹アニメーション
		_bg_b_tree.Animation = Animations.bg_b_tree_night;
		_bg_b_tree.AnimFrame = 0;
		_bg_b_tree.StartFrame = 0;
		_bg_b_tree.PlayCount = 0;
		_bg_b_tree.Play ();

		// 地面
		objLand.renderer.material.mainTexture = Textures.night_land;
		objBgTrShadow.SetActiveRecursively(false);
		objTrShadow.SetActiveRecursively(false);
		objAllShadow.SetActiveRecursively(true);

		_shadow_night.AnimFrame = 0;
		_shadow_night.StartFrame = 0;
		_shadow_night.PlayCount = 0;
		_shadow_night.Play ();
	}

	public virtual void SetDown()
	{
		// 木アニメーション
		_tree.Animation = Animations.LoadTreeDown();
		// The main tree gets the fallen animation from Animations.LoadTreeDown. The leaf sprite is
		// left unchanged.
		_tree.AnimFrame = 0;
		_tree.StartFrame = 0;
		_tree.PlayCount = 0;
		_tree.Play ();
		
		// 手前の樹アニメーション
		_bg_f_tree.Animation = Animations.bg_f_tree_night;
		_bg_f_tree.AnimFrame = 0;
		_bg_f_tree.StartFrame = 0;
		_bg_f_tree.PlayCount = 0;
		_bg_f_tree.Play ();
		
		// 奥の樹アニメーション
		_bg_b_tree.Animation = Animations.bg_b_tree_night;
		_bg_b_tree.AnimFrame = 0;
		_bg_b_tree.StartFrame = 0;
		_bg_b_tree.PlayCount = 0;
		_bg_b_tree.Play ();

		// 地面
		objLand.renderer.material.mainTexture = Textures.night_land;
		objBgTrShadow.SetActiveRecursively(false);
		objTrShadow.SetActiveRecursively(false);
		objAllShadow.SetActiveRecursively(true);

		_shadow_night.AnimFrame = 0;
		_shadow_night.StartFrame = 0;
		_shadow_night.PlayCount = 0;
		_shadow_night.Play ();
	}

	public virtual void ChangeObjLevel()
	{
		// Every scene piece updates to the current level first. Then the lighting is chosen: storm
		// at 18, night from 15, daytime below 15.
		@base.ChangeLevel();
		roof.ChangeLevel();
		base_shadow.ChangeLevel();
		bath.ChangeLevel();
		box.ChangeLevel();
		fence.ChangeLevel();
		glass.ChangeLevel();
		ladder.ChangeLevel();
		sofa.ChangeLevel();
		swing.ChangeLevel();
		table.ChangeLevel();

		if(GameData.OBJLV == 18)
			SetStorm();
		else if(GameData.OBJLV >= 15 )
			SetNight();
		else
			SetDaytime();
		// フォビドゥンイベントがないとき
		if(GameData.OBJLV == 17 )
		{
			// Levels 17 and 18 mark their unavailable spots as acknowledged, so the checks below
			// don't show those markers.
			PlayerPrefs.SetInt(".L_ATENTION6", 1);
			PlayerPrefs.Save ();
			lax_event2.SetActiveRecursively(false);
		}
		else if(GameData.OBJLV == 18 )
		{
			PlayerPrefs.SetInt(".L_ATENTION5", 1);
			PlayerPrefs.SetInt(".L_ATENTION7_1", 1);
			PlayerPrefs.SetInt(".L_ATENTION7_2", 1);
			PlayerPrefs.SetInt(".L_ATENTION8", 1);
			PlayerPrefs.Save ();
			lax_event1.SetActiveRecursively(false);
			lax_event3.SetActiveRecursively(false);
			lax_event4.SetActiveRecursively(false);
			lax_event5.SetActiveRecursively(false);
		}

		// Shows a marker when the scenario level is high enough, the spot hasn't been tapped yet,
		// and the required forced event is done. For example, at LV 7 with ".F_EVENT_DONE7" set to
		// 1 and ".L_ATENTION7_1" set to 0, lax_event3 appears.
		if(GameData.LV >= 5 && PlayerPrefs.GetInt (".L_ATENTION5", 0) == 0)
			lax_event1.SetActiveRecursively(true);
		if(GameData.LV >= 6 && PlayerPrefs.GetInt (".L_ATENTION6", 0) == 0 && PlayerPrefs.GetInt (".F_EVENT_DONE6", 0) == 1)
			lax_event2.SetActiveRecursively(true);
		if(GameData.LV >= 7 && PlayerPrefs.GetInt (".L_ATENTION7_1", 0) == 0 && PlayerPrefs.GetInt (".F_EVENT_DONE7", 0) == 1)
			lax_event3.SetActiveRecursively(true);
		if(GameData.LV >= 7 && PlayerPrefs.GetInt (".L_ATENTION7_2", 0) == 0 && PlayerPrefs.GetInt (".F_EVENT_DONE7", 0) == 1)
			lax_event4.SetActiveRecursively(true);
		if(GameData.LV >= 8 && PlayerPrefs.GetInt (".L_ATENTION8", 0) == 0)
			lax_event5.SetActiveRecursively(true);

	}

	public virtual void MakeObj()
	{
		// Box is hidden at levels 12 to 15 and glass at 15. Every other piece plays its build.
		@base.MakingObject();
		roof.MakingObject();
		base_shadow.MakingObject();
		bath.MakingObject();
		if(GameData.OBJLV >= 12 && GameData.OBJLV <= 15)
			box.DoInactive();
		else
			box.MakingObject();
		fence.MakingObject();
		if(GameData.OBJLV == 15)
			glass.DoInactive();
		else
			glass.MakingObject();
		ladder.MakingObject();
		sofa.MakingObject();
		swing.MakingObject();
		table.MakingObject();
	}

	public virtual void ForceEventCheck()
	{
		// The key is built from the scenario level, so LV 6 reads ".F_EVENT_DONE6". event_id
		// counts the finished forced events and picks the marker position.
		int event_id = PlayerPrefs.GetInt(".F_EVENT_ID", 0);
		if(PlayerPrefs.GetInt(".F_EVENT_DONE" + GameData.LV, 0) == 1)
		{
			forceEvent.SetActiveRecursively(false);
			event1.SetActiveRecursively(false);
			event2.SetActiveRecursively(false);
			return;
		}
		forceEvent.SetActiveRecursively(true);
		event1.SetActiveRecursively(true);
		event2.SetActiveRecursively(true);
		forceEvent.transform.position = forceEventPos[event_id].transform.position;
		event1.animation.Play("event_notice");
		// A pending event sets NOTOUCH so the collect button does nothing until
		// ForceEventEndNotice.
		SetMainState((int)MAIN_STATE.NOTOUCH);
		_btCollect.Animation = Animations.p_notouch;
	}

	public virtual void ForceEventStart()
	{
		int event_id = PlayerPrefs.GetInt(".F_EVENT_ID", 0);
		// The EVENT sub-state blocks scene taps and SetTarget until ForceEventEndNotice.
		s_state = (int)SUB_STATE.EVENT;
		
		bath.StopLaxEvent();
		box.StopLaxEvent();
		glass.StopLaxEvent();
		sofa.StopLaxEvent();
		swing.StopLaxEvent();
		
		ChangeObjLevel();
		// At LV 10 the children stay visible for the ending.
		if(GameData.LV != 10)
		{
			for(int i = 0; i < GameData.CHILDMAX; i ++)
				child[i].DoInactive();
		}
		
		int ev = GameData.LV;
		// Forced events exist only at LV 1, 2, 4, 6, 7 and 10. LV 10 starts the ending instead of
		// an EventObj event.
		if(ev == 1)
			ladder.StartForceEvent(event_id);
		else if(ev == 2)
			@base.StartForceEvent(event_id);
		else if(ev == 4)
			@base.StartForceEvent(event_id);
		else if(ev == 6)
			swing.StartForceEvent(event_id);
		else if(ev == 7)
			bath.StartForceEvent(event_id);
		else if(ev == 10)
		{
			mainMenu.SetActiveRecursively(false);
			StartCoroutine(StartEnding());
		}
	}

	public virtual void ForceEventEndNotice()
	{
		int event_id = PlayerPrefs.GetInt(".F_EVENT_ID", 0);
		// Advancing the id moves the next marker to the next forceEventPos entry. The done flag
		// stops ForceEventCheck from showing this one again.
		PlayerPrefs.SetInt(".F_EVENT_ID", event_id+1);
		PlayerPrefs.SetInt(".F_EVENT_DONE" + GameData.LV, 1);
		PlayerPrefs.Save ();
		
		diary.DispDiary(1);
		ChangeObjLevel();
		
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoActive();
		
		SetMainState((int)MAIN_STATE.NEUTRAL);
		_btCollect.Animation = Animations.p_start;
		// Back to NEUTRAL with taps allowed, after opening diary page 1.
		s_state = (int)SUB_STATE.NOTHING;
	}

	// ALPACAボタンでリンクを表示する
	public virtual void OnBtSound()
	{
		// Opens the recommend overlay, which Update and OnGUI then drive.
		GameSounds.PlayBt (audio);
		ShowRecommendApps ();
	}

	// ALPACAおすすめアプリを表示する
	public virtual void ShowRecommendApps()
	{
		AlpacaDisp();
		_texture = Textures.bt_event;
		_storelink_view = true;
	}

	// ボタンを無効化する
	public virtual void AlpacaDisp()
	{
		// Disabling the menu buttons keeps taps on the overlay from reaching them. AlpacaUnDisp
		// turns them back on.
		btDiary.isEnabled = false;
		btShare.isEnabled = false;
		btAlpaca.isEnabled = false;
		btCollect.isEnabled = false;
	}

	public virtual void AlpacaUnDisp()
	{		
		btDiary.isEnabled = true;
		btShare.isEnabled = true;
		btAlpaca.isEnabled = true;
		btCollect.isEnabled = true;
	}

	public virtual void RequestURLAlpaca()
	{
		Application.OpenURL ("market://details?id=com.Renlevel.Alpaka");
	}

	public virtual void RequestURLAlpaca2()
	{
		Application.OpenURL("market://details?id=com.Renlevel.Alpaka2");
	}

	public virtual void RequestURLGiraffe()
	{
		Application.OpenURL("market://details?id=com.Renlevel.Giraffe");
	}

	/// <summary>
	/// EV END
	/// </summary>
	public virtual void EndingFin()
	{
		// Resets all saved progress to a new game, then calls InitGame, which replays the opening
		// because ".INITGAME" is 0.
		PlayerPrefs.SetInt(".SCENARIOLV", 0);
		PlayerPrefs.SetInt(".OBJECTLV", 0);
		GameData.LV = 0;
		GameData.OBJLV = 0;
		PlayerPrefs.SetInt(".F_EVENT_ID", 0);
		
		// Clears every forced-event flag before the fixed ones below are set.
		for(int i = 0; i < GameData.LVMAX; i ++)
			PlayerPrefs.SetInt(".F_EVENT_DONE" + i, 0);
		// 最初のイベントだけステータス条件が異なるのでプラス１つしとく
		PlayerPrefs.SetInt(".F_EVENT_DONE0", 1);
		// Together with DONE0, these are exactly the LV values that ForceEventStart has no branch
		// for (0, 3, 5, 8 and 9). Marking them done keeps ForceEventCheck from showing a marker
		// that would start nothing.
		PlayerPrefs.SetInt(".F_EVENT_DONE3", 1);
		PlayerPrefs.SetInt(".F_EVENT_DONE5", 1);
		PlayerPrefs.SetInt(".F_EVENT_DONE8", 1);
		PlayerPrefs.SetInt(".F_EVENT_DONE9", 1);
		PlayerPrefs.SetInt(".L_ATENTION5", 0);
		PlayerPrefs.SetInt(".L_ATENTION6", 0);
		PlayerPrefs.SetInt(".L_ATENTION7_1", 0);
		PlayerPrefs.SetInt(".L_ATENTION7_2", 0);
		PlayerPrefs.SetInt(".L_ATENTION8", 0);
		
		PlayerPrefs.SetInt(".INITGAME", 0);
		
		SetMainState((int)MAIN_STATE.NEUTRAL);
		_btCollect.Animation = Animations.p_start;
		
		// Counts finished playthroughs. OpeningEnd reads this count.
		int play = PlayerPrefs.GetInt (".PLAYEND", 0);
		PlayerPrefs.SetInt(".PLAYEND", ++play);
		PlayerPrefs.Save ();
		effect.InitEffect();
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoActive();
		audio.loop = true;
		// Daytime visuals go back before InitGame, so InitGame caches the day land texture, not
		// the night one.
		SetDaytime();
		InitGame();
	}

	/// <summary>
	/// ツイートボタン
	/// </summary>
	public virtual void OnBtShare()
	{
		GameSounds.PlayBt (audio);
		// The share text follows the system language, like the sprites in Start.
		if(GameData.SYSTEMLANG == GameData.LANG_JP)
			StartCoroutine(RequestTweet(GameData.SHARE_STRING));
		else
			StartCoroutine(RequestTweet(GameData.SHARE_STRING_EN));
	}

	public virtual IEnumerator RequestTweet(string text)
	{
		string capName = "screenshot.png";
		// CaptureScreenshot writes the file asynchronously: the last one is removed first and the
		// tweet waits until the new file is there.
		string CapPass = Application.persistentDataPath + "/" + capName;
		System.IO.File.Delete(CapPass);
		Application.CaptureScreenshot(capName);
		while(!System.IO.File.Exists(CapPass))
			yield return null;
		// Passes the share text and the saved screenshot path to WebMediator.DoTweet.
		WebMediator.DoTweet(text, CapPass);
	}

	/// <summary>
	/// エンディング
	/// </summary>
	/// <returns>The ending.</returns>
	public virtual IEnumerator StartEnding()
	{
		// Scripted ending. After text and tree loading it flips between fallen, storm and daytime
		// scenes with gaps that shrink from 2 s down to 0.2 s. Each flip is wrapped in a short
		// sand flash. It ends by starting the camera animation with a quake sound. EndAnim2
		// continues the chain but is not started here.
		lax_event1.SetActiveRecursively(false);
		lax_event2.SetActiveRecursively(false);
		lax_event3.SetActiveRecursively(false);
		lax_event4.SetActiveRecursively(false);
		lax_event5.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(3f);

		effect.DispEndingText02(2);
		yield return new WaitForSeconds(1f);
		
		Animations.LoadTreeDown();
		yield return new WaitForSeconds(1f);

		effect.DelEndingText02();
		
		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();
		
		
		GameSounds.PlayStop(audio);
		// The E_ methods overwrite GameData.OBJLV (18 for storm, 0 for daytime) to reuse the level
		// visuals. EndingFin resets it afterwards.
		E_SetDown();
		yield return new WaitForSeconds(2f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayRain (audio);
		E_SetStorm();
		yield return new WaitForSeconds(1f);
		
		effect.DispEndingText02(3);
		yield return new WaitForSeconds(1f);
		
		Animations.LoadGhostAll2();
		yield return new WaitForSeconds(1f);

		effect.DelEndingText02();

		ghost.StartAll2();
		yield return new WaitForSeconds(2f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.1f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayBGM(audio);
		E_SetDaytime();
		yield return new WaitForSeconds(1f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayStop(audio);
		E_SetDown();
		yield return new WaitForSeconds(1f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayRain (audio);
		E_SetStorm();
		yield return new WaitForSeconds(3f);

		GameSounds.PlaySandLong (audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayBGM(audio);
		E_SetDaytime();
		yield return new WaitForSeconds(0.5f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayStop(audio);
		E_SetDown();
		yield return new WaitForSeconds(0.5f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayRain (audio);
		E_SetStorm();
		yield return new WaitForSeconds(0.5f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayBGM(audio);
		E_SetDaytime();
		yield return new WaitForSeconds(0.2f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayStop(audio);
		E_SetDown();
		yield return new WaitForSeconds(0.2f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();

		GameSounds.PlayBGM(audio);
		E_SetDaytime();
		yield return new WaitForSeconds(0.2f);

		GameSounds.PlaySandLong (audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayStop (audio);
		E_SetDown();
		yield return new WaitForSeconds(0.2f);

		GameSounds.PlaySandLong(audio);
		effect.SandStormOneShot (0);
		yield return new WaitForSeconds(0.15f);
		effect.SandStormOneShotEnd ();


		GameSounds.PlayRain(audio);
		E_SetStorm();
		yield return new WaitForSeconds(2.5f);

		effect.DispEndingText02(4);
		Animations.LoadGhostAll3();
		yield return new WaitForSeconds(1f);

		effect.DelEndingText02();

		// Qwake!!
		mc = GameObject.Find("Main Camera");
		// The camera is found by name and kept in mc, because EndAnim2 later stops its animation
		// and resets its height.
		mc.animation.Play();
		GameSounds.PlayQwake (audio);
	}

	/// <summary>
	/// Destroys the trees, shows the end wall and particles, loads the first two ending clips, then
	/// stops the camera shake and sets its y to 0 before handing over to EndAnim3.
	/// </summary>
	public virtual IEnumerator EndAnim2()
	{
		// ゾンビ顕現
		ghost.StartAll3();
		StartTreeDestroy();

		GameSounds.PlayCrush(audio);

		yield return new WaitForSeconds(1.8f);

		endwall.SetActiveRecursively(true);
		endparticle.Play();
		yield return new WaitForSeconds(0.1f);
		endwall.animation.Play();
		yield return new WaitForSeconds(3f);

		// These must load before StartEndAnim4, which plays es3, and before EndAnim3's final step,
		// which plays es2.
		es2 = (SsAnimation)Resources.Load ("export/assets/endrole_scene2_ssa");
		es3 = (SsAnimation)Resources.Load ("export/assets/endrole_scene3_ssa");

		// 最終回
		yield return new WaitForSeconds(2f);
		mc.animation.Stop();
		Vector3 position = mc.transform.position;
		position.y = 0;
		mc.transform.position = position;
		endparticle.Pause();
		objParticle.SetActiveRecursively(false);
		effect.DelRain();
		StartCoroutine(EndAnim3());
	}

	public virtual IEnumerator EndAnim3()
	{
		// Shows the ending texts, loading es4 to es8 in the gaps. It then starts the theme and the
		// ending sprite. After 40 s it plays es2 once, and es2's finish callback starts the
		// EndAnim4 chain.
		yield return new WaitForSeconds(1f);
		es4 = (SsAnimation)Resources.Load ("export/assets/endrole_scene4_ssa");
		yield return new WaitForSeconds(1f);

		// 最終回
		es5 = (SsAnimation)Resources.Load ("export/assets/endrole_scene5_ssa");
		effect.DispEndingText02Anim(5);
		yield return new WaitForSeconds(5f);
		
		es6 = (SsAnimation)Resources.Load ("export/assets/endrole_scene6_ssa");
		effect.DelEndingText02Anim();
		yield return new WaitForSeconds(8f);
		
		effect.DispEndingText02Anim(6);
		yield return new WaitForSeconds(3f);
		
		es7 = (SsAnimation)Resources.Load ("export/assets/endrole_scene7_ssa");
		effect.DelEndingText02Anim();
		yield return new WaitForSeconds(4f);
		
		effect.DispEndingText02Anim(7);
		yield return new WaitForSeconds(3f);
		
		effect.DispEndingText03Anim(8);
		yield return new WaitForSeconds(3f);
		
		es8 = (SsAnimation)Resources.Load ("export/assets/endrole_scene8_ssa");
		effect.DelEndingText02Anim();
		effect.DelEndingText03Anim();
		yield return new WaitForSeconds(4f);
		
		effect.DispEndingText02Anim(9);
		yield return new WaitForSeconds(4f);
		effect.DelEndingText02Anim();

		yield return new WaitForSeconds (6f);
		GameSounds.PlayEndingBgm (audio);
		endingLylic.StartTheme();
		yield return new WaitForSeconds(5f);

		objEnding.SetActiveRecursively(true);
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 0;
		ending.AnimationFinished = null;
		ending.Play ();

		// ラスト1
		yield return new WaitForSeconds(40f);
		// From here, each stage plays one clip, waits 40 s, then plays the next clip once with a
		// finish callback that starts the next stage.
		ending.Animation = es2;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 1;
		// The callback runs when this one-shot play ends and starts StartEndAnim4 as a coroutine.
		ending.AnimationFinished = delegate { EndAnim4(); };
		ending.Play ();

	}

	public virtual void EndAnim4()
	{
		StartCoroutine(StartEndAnim4());
	}
	public virtual IEnumerator StartEndAnim4()
	{
		// 最終回
		ending.Animation = es3;
		// Callbacks are cleared on every clip played without one, so an earlier stage's handler
		// can't fire again.
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 0;
		ending.AnimationFinished = null;
		ending.Play ();
		
		// ラスト2
		yield return new WaitForSeconds(40f);
		ending.Animation = es4;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 1;
		ending.AnimationFinished = delegate { EndAnim5(); };
		ending.Play ();
	}
	
	public virtual void EndAnim5()
	{
		StartCoroutine(StartEndAnim5());
	}
	public virtual IEnumerator StartEndAnim5()
	{
		// ラスト3
		ending.Animation = es5;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 0;
		ending.AnimationFinished = null;
		ending.Play ();
		
		yield return new WaitForSeconds(40f);
		ending.Animation = es6;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 1;
		ending.AnimationFinished = delegate { EndAnim6(); };
		ending.Play ();
	}
	
	public virtual void EndAnim6()
	{
		StartCoroutine(StartEndAnim6());
	}
	public virtual IEnumerator StartEndAnim6()
	{	
		// ラスト4
		ending.Animation = es7;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		ending.PlayCount = 0;
		ending.AnimationFinished = null;
		ending.Play ();
		
		yield return new WaitForSeconds(40f);
		ending.Animation = es8;
		ending.AnimFrame = 0;
		ending.StartFrame = 0;
		// es8 plays in two parts: frames 0 to 100, then, after 40 s, frames 100 to 130. Only the
		// second part carries the EndAnim7 callback.
		ending.EndFrame = 100;
		ending.PlayCount = 1;
		ending.AnimationFinished = null;
		ending.Play ();
		yield return new WaitForSeconds(40f);
		ending.AnimFrame = 100;
		ending.StartFrame = 100;
		ending.EndFrame = 130;
		ending.PlayCount = 1;
		ending.AnimationFinished = delegate { EndAnim7(); };
		ending.Play ();
		
	}

	public virtual void EndAnim7()
	{
		StartCoroutine(StartEndAnim7());
	}
	public virtual IEnumerator StartEndAnim7()
	{
		// Final texts and three credit pages, about 44 s in all. Then endingFin lets the next tap
		// reset the game.
		yield return new WaitForSeconds(4f);
		effect.DispEndingText02Anim(10);
		yield return new WaitForSeconds(5f);
		
		effect.DelEndingText02Anim();
		yield return new WaitForSeconds(4f);
		
		effect.DispCredit(11);
		yield return new WaitForSeconds(6f);
		
		effect.DelCredit();
		yield return new WaitForSeconds(3f);
		
		effect.DispCredit(12);
		yield return new WaitForSeconds(6f);

		effect.DelCredit();
		yield return new WaitForSeconds(3f);
		
		effect.DispCredit(13);
		yield return new WaitForSeconds(10f);

		endingFin = true;
	}

	public virtual void StartTreeDestroy()
	{
		// 木アニメーション
		_tree.Animation = Animations.LoadTreeDestroy();
		// Each tree plays its destroy clip once, with no callback. Several scene pieces and the
		// front leaves are then hidden.
		_tree.AnimFrame = 0;
		_tree.StartFrame = 0;
		_tree.PlayCount = 1;
		_tree.AnimationFinished = null;
		_tree.Play ();
		
		// 手前の樹アニメーション
		_bg_f_tree.Animation = Animations.LoadBgFTreeDestroy();
		_bg_f_tree.AnimFrame = 0;
		_bg_f_tree.StartFrame = 0;
		_bg_f_tree.PlayCount = 1;
		_bg_f_tree.AnimationFinished = null;
		_bg_f_tree.Play ();
		
		// 奥の樹アニメーション
		_bg_b_tree.Animation = Animations.LoadBgBTreeDestroy();
		_bg_b_tree.AnimFrame = 0;
		_bg_b_tree.StartFrame = 0;
		_bg_b_tree.PlayCount = 1;
		_bg_b_tree.AnimationFinished = null;
		_bg_b_tree.Play ();

		@base.DoInactive();
		swing.DoInactive();
		bath.DoInactive();
		fence.DoInactive();
		sofa.DoInactive();
		objLeafF.SetActiveRecursively(false);
	}

	public virtual void E_Play_Field()
	{

	}

	public virtual void E_Pause_Field()
	{

	}

	public virtual void E_SetStorm()
	{
		// Forces object level 18 so ChangeObjLevel shows the storm state, with all children hidden
		// and the ghost shown.
		GameData.OBJLV = 18;
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoInactive();
		objLeafF.SetActiveRecursively(true);
		ChangeObjLevel();
		SetStorm();
		effect.StartStorm();
		ghost.Active();
	}
	
	public virtual void E_SetDaytime()
	{
		objLeafF.SetActiveRecursively(true);
		// Forces object level 0 so ChangeObjLevel picks daytime. Then every child is activated and
		// set walking on the field.
		GameData.OBJLV = 0;
		ghost.Inactive();
		ChangeObjLevel();
		StartChildAction();
		effect.StopStorm();
		
		for(int i = 0; i < GameData.CHILDMAX; i ++)
		{
			child[i].DoActive();
			SetAction(i);
		}
	}
	
	public virtual void E_SetDown()
	{
		// The fallen scene: children, front leaves, scene pieces and ghost are hidden while the
		// storm effect runs.
		for(int i = 0; i < GameData.CHILDMAX; i ++)
			child[i].DoInactive();
		objLeafF.SetActiveRecursively(false);
		SetDown();
		@base.DoInactive();
		roof.DoInactive();
		base_shadow.DoInactive();
		bath.DoInactive();
		box.DoInactive();
		glass.DoInactive();
		ladder.DoInactive();
		sofa.DoInactive();
		swing.DoInactive();
		table.DoInactive();

		ghost.Inactive();
		
		effect.StartStorm();
	}

	[Serializable]
	public enum MAIN_STATE
	{
		/// <summary>
		/// Values are saved to PlayerPrefs under ".S2MAINSTATE".
		/// </summary>
		NEUTRAL = 0,
		COLLECT = 1,
		COLLECTEND = 2,
		MAKE = 3,
		NOTOUCH = 4,
	}

	[Serializable]
	public enum SUB_STATE
	{
		NOTHING = 0,
		EVENT = 1,
		DIARY = 2,
	}

	[Serializable]
	public enum TARGET
	{
		FIELD = 0,
		BASE = 1,
		GLASS = 2,
		LADDER_T = 3,
		LADDER_B = 4,
		BATH = 5,
		TABLE = 6,
		SOFA = 7,
		SWING = 8,
		COLLECT = 9,
		FADE = 10,
	}
}
