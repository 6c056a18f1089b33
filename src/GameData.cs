/*
 * Holds game-wide static settings and tables, which the static constructor fills once before first
 * use. Fields it leaves unset, such as OBJLV, LV, LVMIN and SYSTEMLANG, start at 0.
 */
using System;
using UnityEngine;

public static class GameData
{
	[NonSerialized]
	public static int[] COLLECT_TIME_MAX;

	[NonSerialized]
	public static int SYSTEMLANG;

	[NonSerialized]
	public static int LANG_JP;

	[NonSerialized]
	public static int LANG_EN;

	[NonSerialized]
	public static int LVMIN;

	[NonSerialized]
	public static int LV;

	[NonSerialized]
	public static int CHILDMAX;

	[NonSerialized]
	public static int FIELD00MAX;

	[NonSerialized]
	public static int LVMAX;

	[NonSerialized]
	public static int OBJLVMIN;

	[NonSerialized]
	public static int OBJLV;

	[NonSerialized]
	public static int OBJLVMAX;

	[NonSerialized]
	public static float COLLECT_SLIDER_MAX;

	[NonSerialized]
	public static long COLLECT_TIME;

	[NonSerialized]
	public static int[] objLv2Level;

	[NonSerialized]
	public static string[] STOP_ANIM;

	[NonSerialized]
	public static int PROGRESS_LV_MAX;

	[NonSerialized]
	public static string SHARE_STRING;

	[NonSerialized]
	public static string SHARE_STRING_EN;

	static GameData()
	{
		// Nineteen entries, the same length as objLv2Level.
		COLLECT_TIME_MAX = new int[] { 200000000, 300000000, 400000000, 600000000, 600000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 900000000, 200000000 };
		COLLECT_SLIDER_MAX = 1f;
		COLLECT_TIME = 10000000L;
		LANG_EN = 1;
		CHILDMAX = 5;
		FIELD00MAX = 10;
		LVMAX = 11;
		OBJLVMAX = 18;
		// Maps each object level from 0 through OBJLVMAX to a level from 0 to 10. For example,
		// object level 9 gives 6 and object level 18 gives 10. It has OBJLVMAX + 1 entries, so any
		// index above 18 is out of range.
		objLv2Level = new int[] { 0, 1, 2, 2, 3, 3, 4, 4, 5, 6, 6, 7, 7, 7, 8, 9, 9, 9, 10 };
		// Eight animation names.
		STOP_ANIM = new string[] { "child_stop_l_rand00_ssa", "child_stop_l_rand01_ssa", "child_stop_l_rand02_ssa", "child_stop_l_rand03_ssa", "child_stop_l_rand04_ssa", "child_stop_l_rand05_ssa", "child_stop_l_rand06_ssa", "child_stop_l_rand07_ssa" };
		PROGRESS_LV_MAX = 6;
		// SHARE_STRING holds the Japanese share text and SHARE_STRING_EN holds the English one.
		SHARE_STRING = "ぼくらの秘密基地 https://play.google.com/store/apps/details?id=com.Renlevel.WonderTreeHouse&hl=ja";
		SHARE_STRING_EN = "WonderTreeHouse! https://play.google.com/store/apps/details?id=com.Renlevel.WonderTreeHouse";
	}
}
