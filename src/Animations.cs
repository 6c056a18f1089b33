/*
 * Loads SsAnimation assets from Unity's Resources folder and keeps them in static fields, so a
 * field is read from disk once per load cycle. LoadScene2 fills the progress, diary, child, some
 * rabbit and the storm tree fields at once. The single-asset getters each fill their own field or
 * array slot on first request and return the cached reference after that. GetAnimObjLevel picks
 * one of GetObjAnim_Lv00 to Lv18 by GameData.OBJLV, and that method maps an OBJID value to the
 * object animation for that level. GetAnimObjMake and GetAnimAction/GetAnimActionStart do the same
 * for make and action clips. LoadAll warms the cache ahead of the current level, and UnloadScene2
 * nulls the references so later requests load again.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so the cached references are shared by every caller in the process and
/// persist across scene changes until UnloadScene2 nulls them.
/// </summary>
public static class Animations
{
    // prog
    public static SsAnimation       p_make = null;
    public static SsAnimation     p_start = null;
    public static SsAnimation      p_work = null;
    public static SsAnimation   p_notouch = null;
    
    // diary
    public static SsAnimation    	d_next = null;
    public static SsAnimation    	d_prev = null;
    /// <summary>
    /// Allocated with GameData.PROGRESS_LV_MAX slots when the class is first touched. The slots
    /// start as null, and no method in this class assigns them.
    /// </summary>
    public static Texture2D[]       s2_prog_lv = new Texture2D[GameData.PROGRESS_LV_MAX];

	// child
	public static int C_STOP_MAX = 8;
	/// <summary>
	/// Filled by LoadScene2 from the numbered "rand" stop clips, indices 0 to C_STOP_MAX - 1.
	/// </summary>
	public static SsAnimation[] c_stop = new SsAnimation[C_STOP_MAX];
	/// <summary>
	/// Holds one default stop clip per child index 0 to GameData.CHILDMAX - 1, filled by LoadScene2
	/// with zero-padded names.
	/// </summary>
	public static SsAnimation[] c_default = new SsAnimation[GameData.CHILDMAX];
    public static SsAnimation  	c_walk_left = null;
    public static SsAnimation  	c_walk_right = null;
    public static SsAnimation  	c_collect_end = null;
    public static SsAnimation  	c_collect_rope = null;
    public static SsAnimation  	c_collect_wood = null;
    public static SsAnimation     	c_ladder = null;
    public static int			C_WALK;
    public static int			C_LADDER = 1;
    /// <summary>
    /// The action arrays get one more slot than GameData.CHILDMAX. Slot 0 is reserved for the
    /// object's base animation, and slots 1 to CHILDMAX hold numbered action clips. For example,
    /// with CHILDMAX 4 each array has 5 slots, indices 0 to 4.
    /// </summary>
    public static int			C_ACTION_MAX = GameData.CHILDMAX + 1;

    public static SsAnimation      	c_rain = null;
    public static SsAnimation	c_ghost_stop = null;
    public static SsAnimation	c_ghost_watch = null;
    /// <summary>
    /// The _start arrays are filled by the LoadAction*Start getters. Unlike the loop arrays below,
    /// they have no special case for slot 0.
    /// </summary>
    public static SsAnimation[]	c_box_start = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]	c_bath_start = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]	c_glass_start = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[] c_sofa_start = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]  c_swing_start = new SsAnimation[C_ACTION_MAX];
    /// <summary>
    /// Filled by the LoadAction* getters. Slot 0 is overwritten on every call with the plain object
    /// animation, such as LoadBox() for c_box.
    /// </summary>
    public static SsAnimation[]  c_box = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]  c_bath = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]  c_glass = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]  c_sofa = new SsAnimation[C_ACTION_MAX];
    public static SsAnimation[]  c_swing = new SsAnimation[C_ACTION_MAX];

    // rabbit
    public static SsAnimation	r_walk_left = null;
    public static SsAnimation	r_walk_right = null;
    public static SsAnimation	r_walk_left2 = null;
    public static SsAnimation	r_walk_right2 = null;
    public static SsAnimation	r_walk3 = null;
    public static SsAnimation	r_wait = null;
    public static SsAnimation	r_stop = null;
    public static SsAnimation	r_sofa = null;
    public static SsAnimation	r_down = null;

    // baby
    public static SsAnimation	b_walk_left = null;
    public static SsAnimation	b_walk_right = null;
    public static SsAnimation	b_walk2 = null;
    public static SsAnimation	b_stop1 = null;
    public static SsAnimation	b_stop2 = null;

    // ghost
    public static SsAnimation	g_pear = null;
    public static SsAnimation	g_baby = null;
    public static SsAnimation	g_car = null;
    public static SsAnimation	g_car2 = null;
    public static SsAnimation	g_car_baby = null;
    public static SsAnimation	g_all = null;
    public static SsAnimation	g_all2 = null;
    public static SsAnimation	g_all3 = null;

    // object
    public static SsAnimation	b_roof = null;
    public static SsAnimation	b_roof_night = null;
    public static SsAnimation	b_roof_make = null;
    public static SsAnimation	bath = null;
    public static SsAnimation	bath_make = null;
    public static SsAnimation	bath_night = null;
    public static SsAnimation	bath_storm = null;
    public static SsAnimation	box = null;
    public static SsAnimation	fence_night = null;
    public static SsAnimation	glass = null;
    public static SsAnimation	glass_night = null;
    public static SsAnimation	ladder_make = null;
    public static SsAnimation	sofa = null;
    public static SsAnimation	sofa_make = null;
    public static SsAnimation	sofa_night = null;
    public static SsAnimation	swing = null;
    public static SsAnimation	swing_make = null;
    public static SsAnimation	swing_night = null;
    public static SsAnimation	swing_night2 = null;
    public static SsAnimation	swing_destroy = null;
    public static SsAnimation	table = null;
    public static SsAnimation	table_night = null;
    public static SsAnimation	rain_scene = null;

    // tree
    public static SsAnimation	tree_night = null;
    public static SsAnimation	tree_storm = null;
    public static SsAnimation	tree_down = null;
    public static SsAnimation	tree_destroy = null;
    public static SsAnimation	leaf_night = null;
    public static SsAnimation	leaf_storm = null;
    public static SsAnimation	bg_f_tree_night = null;
    public static SsAnimation	bg_f_tree_storm = null;
    public static SsAnimation	bg_b_tree_night = null;
    public static SsAnimation	bg_b_tree_storm = null;
    public static SsAnimation	bg_f_tree_destroy = null;
    public static SsAnimation	bg_b_tree_destroy = null;

    // forceEvent
    public static int             	F_EVENT_MAX = 5;
    public static SsAnimation[]    	f_event = new SsAnimation[F_EVENT_MAX];
    /// <summary>
    /// Position in this array is the force-event id: LoadForceEvent(3) loads the path at index 3
    /// and caches the result in f_event[3].
    /// </summary>
    public static string[]     	f_event_path = {
        "export/assets/ladder_event01_ssa",
        "export/assets/base_event02_ssa",
        "export/assets/base_event03_ssa",
        "export/assets/swing_event04_ssa",
        "export/assets/bath_event05_ssa",
    };
    /// <summary>
    /// Slots 0 to 12. LoadBase maps slot 12 to the storm base asset and slots 0 to 11 to numbered
    /// base files. LoadBaseMake is called with indices up to 10 in this class.
    /// </summary>
    public static int B_BASE_MAX = 13;
    public static SsAnimation[]    b_base = new SsAnimation[B_BASE_MAX];
    public static SsAnimation[]    b_make = new SsAnimation[B_BASE_MAX];
    /// <summary>
    /// Four shadow slots, indices 0 to 3, loaded from zero-padded numbered files by LoadBaseShadow.
    /// </summary>
    public static int B_SHADOW_MAX = 4;
    public static SsAnimation[]    b_shadow = new SsAnimation[B_SHADOW_MAX];

    /// <summary>
    /// fence and fence_make each hold indices 0 to 2. fence_night is a separate field loaded from
    /// the fence storm asset.
    /// </summary>
    public static int FENCE_MAX = 3;
    public static SsAnimation[]    fence = new SsAnimation[FENCE_MAX];
    public static SsAnimation[]    fence_make = new SsAnimation[FENCE_MAX];
    /// <summary>
    /// Index 2 is the night ladder, which LoadLadder special-cases. Indices 0 and 1 come from
    /// numbered ladder_base files.
    /// </summary>
    public static int LADDER_MAX = 3;
    public static SsAnimation[]    ladder = new SsAnimation[LADDER_MAX];

    /// <summary>
    /// Eagerly loads the assets these fields need as soon as the scene starts. The p_, d_,
    /// c_default, c_stop, c_walk, c_collect, c_ladder, c_rain, r_wait/r_stop/r_sofa and *_night
    /// tree fields have no lazy getter. They are therefore null until this has run, and again after
    /// UnloadScene2.
    /// </summary>
    public static void LoadScene2()
    {
		// Only the three p_make/p_start/p_work clips vary by language. Any language other than
		// GameData.LANG_JP takes the _en assets.
		if (GameData.SYSTEMLANG == GameData.LANG_JP)
		{
			p_make = (SsAnimation)Resources.Load("export/assets/prog_make_ssa");
			p_start = (SsAnimation)Resources.Load("export/assets/prog_start_ssa");
			p_work = (SsAnimation)Resources.Load("export/assets/prog_work_ssa");
		}
		else
		{
			p_make = (SsAnimation)Resources.Load("export/assets/prog_make_en_ssa");
			p_start = (SsAnimation)Resources.Load("export/assets/prog_start_en_ssa");
			p_work = (SsAnimation)Resources.Load("export/assets/prog_work_en_ssa");
		}
		// The no-touch, diary and character clips below use the same path for every language.
		p_notouch = (SsAnimation)Resources.Load("export/assets/prog_notouch_ssa");
		d_next = (SsAnimation)Resources.Load("export/assets/diary_next_ssa");
		d_prev = (SsAnimation)Resources.Load("export/assets/diary_prev_ssa");

        // default
        for(int i = 0; i < GameData.CHILDMAX; i++) { 
            // The index is zero-padded to two digits, so i = 3 loads "child_stop_l_03_ssa".
            c_default[i] = (SsAnimation)Resources.Load("export/assets/child_stop_l_" + i.ToString("00") + "_ssa");
        }
        // random
        for(int i = 0; i < C_STOP_MAX; i++) { 
	        // The padding applies here too, but with "rand" directly before the number, so i = 7
	        // loads "child_stop_l_rand07_ssa".
	        c_stop[i] = (SsAnimation)Resources.Load("export/assets/child_stop_l_rand" + i.ToString("00") + "_ssa");
	    }
	    c_walk_left = (SsAnimation)Resources.Load("export/assets/child_walk_l_ssa");
        c_walk_right = (SsAnimation)Resources.Load("export/assets/child_walk_r_ssa");
        c_collect_end = (SsAnimation)Resources.Load("export/assets/child_collect_walk_end_ssa");
        c_collect_rope = (SsAnimation)Resources.Load("export/assets/child_collect_walk_rope_ssa");
        c_collect_wood = (SsAnimation)Resources.Load("export/assets/child_collect_walk_wood_ssa");
        c_ladder = (SsAnimation)Resources.Load("export/assets/child_ladder_ssa");
	    // c_rain is filled from the child storm asset.
	    c_rain = (SsAnimation)Resources.Load("export/assets/child_storm_ssa");

        // rabbit
		r_wait = (SsAnimation)Resources.Load("export/assets/rabit_stop1_ssa");
		// These rabbit fields are assigned only here, unlike the walk and down clips, which have
		// lazy getters.
		r_stop = (SsAnimation)Resources.Load("export/assets/rabit_stop2_ssa");
		r_sofa = (SsAnimation)Resources.Load("export/assets/rabit_stop3_ssa");

	    // storm
	    tree_night = (SsAnimation)Resources.Load("export/assets/tree_storm_ssa");
        // The *_night tree fields are loaded from the *_storm asset paths. The lazy LoadTreeStorm,
        // LoadLeafStorm and LoadBg*TreeStorm getters fill different fields from those same paths.
        leaf_night = (SsAnimation)Resources.Load("export/assets/leaf_storm_ssa");
        bg_f_tree_night = (SsAnimation)Resources.Load("export/assets/bg_tree_front_storm_ssa");
        bg_b_tree_night = (SsAnimation)Resources.Load("export/assets/bg_tree_back_storm_ssa");
	}
    /// <summary>
    /// Lazy getter pattern used throughout this class: load only while the field is null, then
    /// return the field. Resources.Load returns null when no asset exists at the path, so a missing
    /// asset leaves the field null and the load is retried on every later call. An asset of another
    /// type makes the cast throw.
    /// </summary>
    public static SsAnimation LoadBabyWalkL()
    {
        if(b_walk_left == null) b_walk_left = (SsAnimation)Resources.Load("export/assets/baby_walk_l_ssa");
        return b_walk_left;
    }

    /// <summary>
    /// Same lazy pattern, filling b_walk_right from the right-facing baby walk asset.
    /// </summary>
    public static SsAnimation LoadBabyWalkR()
    {
        if(b_walk_right == null) b_walk_right = (SsAnimation)Resources.Load("export/assets/baby_walk_r_ssa");
        return b_walk_right;
    }

    public static SsAnimation LoadBabyWalk2()
    {
        if(b_walk2 == null) b_walk2 = (SsAnimation)Resources.Load("export/assets/baby_walk2_ssa");
        return b_walk2;
    }

    public static SsAnimation LoadBabyStop1()
    {
        if(b_stop1 == null) b_stop1 = (SsAnimation)Resources.Load("export/assets/baby_stop1_ssa");
        return b_stop1;
    }

    public static SsAnimation LoadBabyStop2()
    {
        if(b_stop2 == null) b_stop2 = (SsAnimation)Resources.Load("export/assets/baby_stop2_ssa");
        return b_stop2;
    }


    /// <summary>
    /// The rabbit getters follow the same pattern. r_walk_left and r_walk_left2 are separate fields
    /// loaded from separate assets.
    /// </summary>
    public static SsAnimation LoadRabitWalkL()
    {
        if(r_walk_left == null) r_walk_left = (SsAnimation)Resources.Load("export/assets/rabit_walk_l_ssa");
        return r_walk_left;
    }

    public static SsAnimation LoadRabitWalkL2()
    {
        if(r_walk_left2 == null) r_walk_left2 = (SsAnimation)Resources.Load("export/assets/rabit_walk_l2_ssa");
        return r_walk_left2;
    }

    public static SsAnimation LoadRabitWalkR()
    {
        if(r_walk_right == null) r_walk_right = (SsAnimation)Resources.Load("export/assets/rabit_walk_r_ssa");
        return r_walk_right;
    }

    public static SsAnimation LoadRabitWalkR2()
    {
        if(r_walk_right2 == null) r_walk_right2 = (SsAnimation)Resources.Load("export/assets/rabit_walk_r2_ssa");
        return r_walk_right2;
    }

    public static SsAnimation LoadRabitWalk3()
    {
        if(r_walk3 == null) r_walk3 = (SsAnimation)Resources.Load("export/assets/rabit_walk3_ssa");
        return r_walk3;
    }

    /// <summary>
    /// r_down is filled from the rabbit "stop4" asset, continuing the numbered stop1 to stop3
    /// assets that LoadScene2 puts into r_wait, r_stop and r_sofa.
    /// </summary>
    public static SsAnimation LoadRabitDown()
    {
        if(r_down == null) r_down = (SsAnimation)Resources.Load("export/assets/rabit_stop4_ssa");
        return r_down;
    }

    /// <summary>
    /// g_pear is loaded from the ghost_base asset path; the name of the field and the asset differ.
    /// </summary>
    public static SsAnimation LoadGhostPear()
    {
        if(g_pear == null) g_pear = (SsAnimation)Resources.Load("export/assets/ghost_base_ssa");
        return g_pear;
    }

    public static SsAnimation LoadGhostBaby()
    {
        if(g_baby == null) g_baby = (SsAnimation)Resources.Load("export/assets/ghost_baby_ssa");
        return g_baby;
    }

    public static SsAnimation LoadGhostCar()
    {
        if(g_car == null) g_car = (SsAnimation)Resources.Load("export/assets/ghost_car_ssa");
        return g_car;
    }

    public static SsAnimation LoadGhostCar2()
    {
        if(g_car2 == null) g_car2 = (SsAnimation)Resources.Load("export/assets/ghost_car2_ssa");
        return g_car2;
    }

    /// <summary>
    /// g_car_baby is loaded from the "car_and_baby" ghost asset.
    /// </summary>
    public static SsAnimation LoadGhostCarBaby()
    {
        if(g_car_baby == null) g_car_baby = (SsAnimation)Resources.Load("export/assets/ghost_car_and_baby_ssa");
        return g_car_baby;
    }

    public static SsAnimation LoadGhostAll()
    {
        if(g_all == null) g_all = (SsAnimation)Resources.Load("export/assets/ghost_all_ssa");
        return g_all;
    }

    public static SsAnimation LoadGhostAll2()
    {
        if(g_all2 == null) g_all2 = (SsAnimation)Resources.Load("export/assets/ghost_all2_ssa");
        return g_all2;
    }

    public static SsAnimation LoadGhostAll3()
    {
        if(g_all3 == null) g_all3 = (SsAnimation)Resources.Load("export/assets/ghost_all3_ssa");
        return g_all3;
    }

    public static SsAnimation LoadTreeDestroy()
    {
        if(tree_destroy == null) tree_destroy = (SsAnimation)Resources.Load("export/assets/tree_destroy_ssa");
        return tree_destroy;
    }

    public static SsAnimation LoadBgFTreeDestroy()
    {
        if(bg_f_tree_destroy == null) bg_f_tree_destroy = (SsAnimation)Resources.Load("export/assets/bg_tree_front_destroy_ssa");
        return bg_f_tree_destroy;
    }

    public static SsAnimation LoadBgBTreeDestroy()
    {
        if(bg_b_tree_destroy == null) bg_b_tree_destroy = (SsAnimation)Resources.Load("export/assets/bg_tree_back_destroy_ssa");
        return bg_b_tree_destroy;
    }

    /// <summary>
    /// Reads the same asset path that LoadScene2 uses for bg_f_tree_night, but caches it in
    /// bg_f_tree_storm. Clearing one field leaves the other in place.
    /// </summary>
    public static SsAnimation LoadBgFTreeStorm()
    {
        if(bg_f_tree_storm == null) bg_f_tree_storm = (SsAnimation)Resources.Load("export/assets/bg_tree_front_storm_ssa");
        return bg_f_tree_storm;
    }

    /// <summary>
    /// Same path as bg_b_tree_night in LoadScene2, cached separately in bg_b_tree_storm.
    /// </summary>
    public static SsAnimation LoadBgBTreeStorm()
    {
        if(bg_b_tree_storm == null) bg_b_tree_storm = (SsAnimation)Resources.Load("export/assets/bg_tree_back_storm_ssa");
        return bg_b_tree_storm;
    }

    /// <summary>
    /// Same path as tree_night in LoadScene2, cached separately in tree_storm.
    /// </summary>
    public static SsAnimation LoadTreeStorm()
    {
        if(tree_storm == null) tree_storm = (SsAnimation)Resources.Load("export/assets/tree_storm_ssa");
        return tree_storm;
    }

    public static SsAnimation LoadTreeDown()
    {
        if(tree_down == null) tree_down = (SsAnimation)Resources.Load("export/assets/tree_down_ssa");
        return tree_down;
    }

    /// <summary>
    /// Same path as leaf_night in LoadScene2, cached separately in leaf_storm.
    /// </summary>
    public static SsAnimation LoadLeafStorm()
    {
        if(leaf_storm == null) leaf_storm = (SsAnimation)Resources.Load("export/assets/leaf_storm_ssa");
        return leaf_storm;
    }

    /// <summary>
    /// rain_scene is loaded from the rain base asset and is cleared by UnloadScene2.
    /// </summary>
    public static SsAnimation LoadRain()
    {
        if(rain_scene == null) rain_scene = (SsAnimation)Resources.Load("export/assets/rain_base_ssa");
        return rain_scene;
    }

    /// <summary>
    /// The id must be 0 to F_EVENT_MAX - 1. Any other value throws IndexOutOfRangeException on
    /// f_event before any load is attempted. The path is looked up in f_event_path rather than
    /// built from the number.
    /// </summary>
    public static SsAnimation LoadForceEvent(int id)
    {
        if(f_event[id] == null) f_event[id] = (SsAnimation)Resources.Load(f_event_path[id]);
        return f_event[id];
    }

    /// <summary>
    /// The id must lie in 0 to B_BASE_MAX - 1. The file name is built with two-digit padding, so
    /// LoadBase(6) loads "base_base06_ssa" into b_base[6].
    /// </summary>
    public static SsAnimation LoadBase(int id)
    {
        if(b_base[id] == null) {
            // Slot 12 is reserved for the storm base. GetObjAnim_Lv18 reaches it through
            // LoadBase(12), and no "base_base12" file is ever requested.
            if(id == 12) b_base[id] = (SsAnimation)Resources.Load("export/assets/base_storm_ssa");
            else b_base[id] = (SsAnimation)Resources.Load("export/assets/base_base" + id.ToString("00") + "_ssa");
        }
            // Returns the cached slot, which is still null if the asset could not be loaded.
            return b_base[id];
    }

    /// <summary>
    /// Has no special slot: LoadBaseMake(10) loads "base_make10_ssa". GetAnimObjMake and LoadAll
    /// use indices 0 to 10 here.
    /// </summary>
    public static SsAnimation LoadBaseMake(int id)
    {
        if(b_make[id] == null) b_make[id] = (SsAnimation)Resources.Load("export/assets/base_make" + id.ToString("00") + "_ssa");
        return b_make[id];
    }

    public static SsAnimation LoadRoof()
    {
        if(b_roof == null) b_roof = (SsAnimation)Resources.Load("export/assets/base_roof_ssa");
        return b_roof;
    }

    /// <summary>
    /// The night roof is what GetObjAnim_Lv15 to Lv17 return for BASE_ROOF.
    /// </summary>
    public static SsAnimation LoadRoofNight()
    {
        if(b_roof_night == null) b_roof_night = (SsAnimation)Resources.Load("export/assets/base_roof_night_ssa");
        return b_roof_night;
    }

    /// <summary>
    /// b_roof_make is what GetAnimObjMake returns for BASE_ROOF at level 15.
    /// </summary>
    public static SsAnimation LoadRoofMake()
    {
        if(b_roof_make == null) b_roof_make = (SsAnimation)Resources.Load("export/assets/base_roof_make_ssa");
        return b_roof_make;
    }

    /// <summary>
    /// The id must be 0 to B_SHADOW_MAX - 1. For example, LoadBaseShadow(2) loads
    /// "base_shadow_base02_ssa", the shadow used at levels 5 and 6.
    /// </summary>
    public static SsAnimation LoadBaseShadow(int id)
    {
        if(b_shadow[id] == null) b_shadow[id] = (SsAnimation)Resources.Load("export/assets/base_shadow_base" + id.ToString("00") + "_ssa");
        return b_shadow[id];
    }

    public static SsAnimation LoadBath()
    {
        if(bath == null) bath = (SsAnimation)Resources.Load("export/assets/bath_base_ssa");
        return bath;
    }

    public static SsAnimation LoadBathMake()
    {
        if(bath_make == null) bath_make = (SsAnimation)Resources.Load("export/assets/bath_make_ssa");
        return bath_make;
    }

    public static SsAnimation LoadBathNight()
    {
        if(bath_night == null) bath_night = (SsAnimation)Resources.Load("export/assets/bath_night_ssa");
        return bath_night;
    }

    /// <summary>
    /// The storm bath is used only by GetObjAnim_Lv18.
    /// </summary>
    public static SsAnimation LoadBathStorm()
    {
        if(bath_storm == null) bath_storm = (SsAnimation)Resources.Load("export/assets/bath_storm_ssa");
        return bath_storm;
    }

    public static SsAnimation LoadBox()
    {
        if(box == null) box = (SsAnimation)Resources.Load("export/assets/box_base_ssa");
        return box;
    }

    /// <summary>
    /// The id must be 0 to FENCE_MAX - 1. LoadFence(1) loads "fence_base01_ssa", the fence used at
    /// level 17.
    /// </summary>
    public static SsAnimation LoadFence(int id)
    {
        if(fence[id] == null) fence[id] = (SsAnimation)Resources.Load("export/assets/fence_base" + id.ToString("00") + "_ssa");
        return fence[id];
    }

    /// <summary>
    /// Zero-padded like LoadFence. GetAnimObjMake requests indices 0, 1 and 2 at levels 16, 17 and
    /// 18.
    /// </summary>
    public static SsAnimation LoadFenceMake(int id)
    {
        if(fence_make[id] == null) fence_make[id] = (SsAnimation)Resources.Load("export/assets/fence_make" + id.ToString("00") + "_ssa");
        return fence_make[id];
    }

    /// <summary>
    /// fence_night is filled from the fence storm asset, and GetObjAnim_Lv18 returns it for FENCE.
    /// </summary>
    public static SsAnimation LoadFenceNight()
    {
        if(fence_night == null) fence_night = (SsAnimation)Resources.Load("export/assets/fence_storm_ssa");
        return fence_night;
    }

    public static SsAnimation LoadGlass()
    {
        if(glass == null) glass = (SsAnimation)Resources.Load("export/assets/glass_base_ssa");
        return glass;
    }

    public static SsAnimation LoadGlassNight()
    {
        if(glass_night == null) glass_night = (SsAnimation)Resources.Load("export/assets/glass_night_ssa");
        return glass_night;
    }

    /// <summary>
    /// The id must be 0 to LADDER_MAX - 1. Levels 1 and 2 use ladder 0, levels 3 to 14 use ladder
    /// 1, and levels 15 to 17 use ladder 2.
    /// </summary>
    public static SsAnimation LoadLadder(int id)
    {
        if(ladder[id] == null) {
            // Index 2 is mapped to the night ladder asset instead of a numbered file, so
            // "ladder_base02" is never requested.
            if(id == 2) ladder[id] = (SsAnimation)Resources.Load("export/assets/ladder_night_ssa");
            else ladder[id] = (SsAnimation)Resources.Load("export/assets/ladder_base" + id.ToString("00") + "_ssa");
        }
        return ladder[id];
    }

    public static SsAnimation LoadLadderMake()
    {
        if(ladder_make == null) ladder_make = (SsAnimation)Resources.Load("export/assets/ladder_make_ssa");
        return ladder_make;
    }

    public static SsAnimation LoadSofa()
    {
        if(sofa == null) sofa = (SsAnimation)Resources.Load("export/assets/sofa_base_ssa");
        return sofa;
    }

    public static SsAnimation LoadSofaNight()
    {
        if(sofa_night == null) sofa_night = (SsAnimation)Resources.Load("export/assets/sofa_night_ssa");
        return sofa_night;
    }

    public static SsAnimation LoadSofaMake()
    {
        if(sofa_make == null) sofa_make = (SsAnimation)Resources.Load("export/assets/sofa_make_ssa");
        return sofa_make;
    }

    public static SsAnimation LoadSwing()
    {
        if(swing == null) swing = (SsAnimation)Resources.Load("export/assets/swing_base_ssa");
        return swing;
    }

    public static SsAnimation LoadSwingNight()
    {
        if(swing_night == null) swing_night = (SsAnimation)Resources.Load("export/assets/swing_night_ssa");
        return swing_night;
    }

    /// <summary>
    /// swing_night2 replaces swing_night at levels 17 and 18.
    /// </summary>
    public static SsAnimation LoadSwingNight2()
    {
        if(swing_night2 == null) swing_night2 = (SsAnimation)Resources.Load("export/assets/swing_night2_ssa");
        return swing_night2;
    }

    public static SsAnimation LoadSwingMake()
    {
        if(swing_make == null) swing_make = (SsAnimation)Resources.Load("export/assets/swing_make_ssa");
        return swing_make;
    }

    /// <summary>
    /// GetAnimObjMake returns swing_destroy for SWING at level 17.
    /// </summary>
    public static SsAnimation LoadSwingDestroy()
    {
        if(swing_destroy == null) swing_destroy = (SsAnimation)Resources.Load("export/assets/swing_destroy_ssa");
        return swing_destroy;
    }

    public static SsAnimation LoadTable()
    {
        if(table == null) table = (SsAnimation)Resources.Load("export/assets/table_base_ssa");
        return table;
    }

    public static SsAnimation LoadTableNight()
    {
        if(table_night == null) table_night = (SsAnimation)Resources.Load("export/assets/table_night_ssa");
        return table_night;
    }


    ///////////////////////////////////

    public static SsAnimation LoadActionSwing(int num)
    {
        // Slot 0 is reassigned from LoadSwing() on every call rather than checked for null;
        // LoadSwing itself caches. Other numbers are not zero-padded, so num = 2 loads
        // "swing_action2_ssa", not "swing_action02". The number must be below C_ACTION_MAX or the
        // array access throws.
        if(num == 0) c_swing[num] = LoadSwing();
        else if(c_swing[num] == null) c_swing[num] = (SsAnimation)Resources.Load("export/assets/swing_action" + num + "_ssa");
            // Returns null for a number whose action asset does not exist, and the load is tried
            // again on the next call.
            return c_swing[num];
    }

    /// <summary>
    /// There is no slot-0 shortcut here, so num = 0 would request "swing_action0_start_ssa".
    /// LoadAll only preloads numbers 1 to GameData.CHILDMAX.
    /// </summary>
    public static SsAnimation LoadActionSwingStart(int num)
    {
        if(c_swing_start[num] == null) c_swing_start[num] = (SsAnimation)Resources.Load("export/assets/swing_action" + num + "_start_ssa");
        return c_swing_start[num];
    }

    public static SsAnimation LoadActionBath(int num)
    {
        // Same scheme as LoadActionSwing: slot 0 mirrors LoadBath(), and other numbers load the
        // unpadded bath_action file.
        if(num == 0) c_bath[num] = LoadBath();
        else if(c_bath[num] == null) c_bath[num] = (SsAnimation)Resources.Load("export/assets/bath_action" + num + "_ssa");
            return c_bath[num];
    }

    public static SsAnimation LoadActionBathStart(int num)
    {
        // Caches into c_bath_start[num], with no special case for num 0, as with the other start
        // getters.
        if(c_bath_start[num] == null) c_bath_start[num] = (SsAnimation)Resources.Load("export/assets/bath_action" + num + "_start_ssa");
        return c_bath_start[num];
    }

    public static SsAnimation LoadActionBox(int num)
    {
        // Slot 0 mirrors LoadBox(), and other numbers load the unpadded box_action file.
        if(num == 0) c_box[num] = LoadBox();
        else if(c_box[num] == null) c_box[num] = (SsAnimation)Resources.Load("export/assets/box_action" + num + "_ssa");
            return c_box[num];
    }

    public static SsAnimation LoadActionBoxStart(int num)
    {
        if(c_box_start[num] == null) c_box_start[num] = (SsAnimation)Resources.Load("export/assets/box_action" + num + "_start_ssa");
        return c_box_start[num];
    }

    public static SsAnimation LoadActionGlass(int num)
    {
        // Slot 0 mirrors LoadGlass(), and other numbers load the unpadded glass_action file.
        if(num == 0) c_glass[num] = LoadGlass();
        else if(c_glass[num] == null) c_glass[num] = (SsAnimation)Resources.Load("export/assets/glass_action" + num + "_ssa");
            return c_glass[num];
    }

    public static SsAnimation LoadActionGlassStart(int num)
    {
        if(c_glass_start[num] == null) c_glass_start[num] = (SsAnimation)Resources.Load("export/assets/glass_action" + num + "_start_ssa");
        return c_glass_start[num];
    }

    public static SsAnimation LoadActionSofa(int num)
    {
        // Slot 0 mirrors LoadSofa(), and other numbers load the unpadded sofa_action file.
        if(num == 0) c_sofa[num] = LoadSofa();
        else if(c_sofa[num] == null) c_sofa[num] = (SsAnimation)Resources.Load("export/assets/sofa_action" + num + "_ssa");
            return c_sofa[num];
    }

    public static SsAnimation LoadActionSofaStart(int num)
    {
        if(c_sofa_start[num] == null) c_sofa_start[num] = (SsAnimation)Resources.Load("export/assets/sofa_action" + num + "_start_ssa");
        return c_sofa_start[num];
    }



    /// <summary>
    /// Dispatches an OBJID value, passed as int, to the matching loop-action getter. Only BATH,
    /// BOX, GLASS, SOFA and SWING have action clips. Every other id, including MAX and values
    /// outside the enum, returns null without touching num.
    /// </summary>
    public static SsAnimation GetAnimAction(int objId, int num)
    {
        SsAnimation ssa = null;
        // For a handled object, num is passed straight through as the array index, so it must be 0
        // to C_ACTION_MAX - 1.
        switch (objId)
        {
            case (int)Animations.OBJID.BASE:
	            break;
            case (int)Animations.OBJID.BASE_ROOF:
	            break;
            case (int)Animations.OBJID.BASE_SHADOW:
	            break;
            case (int)Animations.OBJID.BATH:
				ssa = LoadActionBath(num);
	            break;
            case (int)Animations.OBJID.BOX:
				ssa = LoadActionBox(num);
	            break;
            case (int)Animations.OBJID.FENCE:
	            break;
            case (int)Animations.OBJID.GLASS:
				ssa = LoadActionGlass(num);
	            break;
            case (int)Animations.OBJID.LADDER:
	            break;
            case (int)Animations.OBJID.SOFA:
				ssa = LoadActionSofa(num);
	            break;
            case (int)Animations.OBJID.SWING:
				ssa = LoadActionSwing(num);
	            break;
            case (int)Animations.OBJID.TABLE:
	            break;
            default:
	            break;
        }
		return ssa;    
    }

    /// <summary>
    /// Mirrors GetAnimAction for the start clips: the same five objects are handled and the rest
    /// yield null. Here num 0 is looked up as a file rather than mapped to the base animation.
    /// </summary>
    public static SsAnimation GetAnimActionStart(int objId, int num)
    {
        SsAnimation ssa = null;
        switch (objId)
        {
            case (int)Animations.OBJID.BASE:
	            break;
            case (int)Animations.OBJID.BASE_ROOF:
	            break;
            case (int)Animations.OBJID.BASE_SHADOW:
	            break;
            case (int)Animations.OBJID.BATH:
				ssa = LoadActionBathStart(num);
	            break;
            case (int)Animations.OBJID.BOX:
				ssa = LoadActionBoxStart(num);
	            break;
            case (int)Animations.OBJID.FENCE:
	            break;
            case (int)Animations.OBJID.GLASS:
				ssa = LoadActionGlassStart(num);
	            break;
            case (int)Animations.OBJID.LADDER:
	            break;
            case (int)Animations.OBJID.SOFA:
				ssa = LoadActionSofaStart(num);
	            break;
            case (int)Animations.OBJID.SWING:
				ssa = LoadActionSwingStart(num);
	            break;
            case (int)Animations.OBJID.TABLE:
	            break;
            default:
	            break;
        }
		return ssa;    
    }

    /// <summary>
    /// Reads the global GameData.OBJLV and forwards objId to the per-level table. For example,
    /// OBJLV 12 with OBJID.BASE reaches GetObjAnim_Lv12 and returns LoadBase(7). Any level outside
    /// 0 to 18 returns null for every object.
    /// </summary>
    public static SsAnimation GetAnimObjLevel(int objId)
    {
        SsAnimation ssa = null;
        switch (GameData.OBJLV)
        {
            case 0:
                ssa = GetObjAnim_Lv00(objId);
	            break;
            case 1:
                ssa = GetObjAnim_Lv01(objId);
	            break;
            case 2:
                ssa = GetObjAnim_Lv02(objId);
	            break;
            case 3:
                ssa = GetObjAnim_Lv03(objId);
	            break;
            case 4:
                ssa = GetObjAnim_Lv04(objId);
	            break;
            case 5:
                ssa = GetObjAnim_Lv05(objId);
	            break;
            case 6:
                ssa = GetObjAnim_Lv06(objId);
	            break;
            case 7:
                ssa = GetObjAnim_Lv07(objId);
	            break;
            case 8:
                ssa = GetObjAnim_Lv08(objId);
	            break;
            case 9:
                ssa = GetObjAnim_Lv09(objId);
	            break;
            case 10:
                ssa = GetObjAnim_Lv10(objId);
	            break;
            case 11:
                ssa = GetObjAnim_Lv11(objId);
	            break;
            case 12:
                ssa = GetObjAnim_Lv12(objId);
	            break;
            case 13:
                ssa = GetObjAnim_Lv13(objId);
	            break;
            case 14:
                ssa = GetObjAnim_Lv14(objId);
	            break;
            case 15:
                ssa = GetObjAnim_Lv15(objId);
	            break;
            case 16:
                ssa = GetObjAnim_Lv16(objId);
	            break;
            case 17:
                ssa = GetObjAnim_Lv17(objId);
	            break;
            case 18:
                ssa = GetObjAnim_Lv18(objId);
	            break;
            default:
	            break;
        }
		return ssa;    
	}

    /// <summary>
    /// At level 0 every case breaks without loading, so each objId yields null.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv00(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 1 returns only the first ladder, ladder index 0; every other object yields null.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv01(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(0);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 2 adds base 0 and shadow 0, and keeps ladder 0.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv02(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(0);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(0);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(0);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 3 moves to base 1, shadow 1 and ladder 1. Ladder 1 stays in use through level 14.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv03(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(1);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(1);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 4 changes only the base, to index 2, and keeps shadow 1 and ladder 1.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv04(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(2);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(1);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 5 uses base 3 and shadow 2.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv05(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(3);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(2);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 6 uses base 4 and keeps shadow 2.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv06(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(4);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(2);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 7 uses base 5 and switches to shadow 3, which stays in use through level 17.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv07(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(5);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 8 reaches base 6 and is the first level where BOX has an animation.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv08(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(6);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 9 keeps base 6 and is the first level to return the swing.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv09(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(6);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 10 keeps base 6 and adds the bath.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv10(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(6);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBath();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 11 is the last level on base 6 and is the first to return the sofa and the table.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv11(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(6);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBath();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofa();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
			   ssa = LoadTable();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 12 changes only the base, to index 7.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv12(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(7);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBath();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofa();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
			   ssa = LoadTable();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 13 changes only the base, to index 8.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv13(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(8);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBath();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofa();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
				ssa = LoadTable();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 14 uses base 9 and is the first level where GLASS returns an animation.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv14(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(9);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBath();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
    			ssa = LoadGlass();
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(1);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofa();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwing();
			break;
			case (int)Animations.OBJID.TABLE:
				ssa = LoadTable();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 15 skips to base 11 and switches most objects to their night assets. The roof, bath,
    /// glass, sofa, swing and table night clips are used, along with ladder 2. BOX and BASE_SHADOW
    /// stay on their daytime clips.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv15(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(11);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				ssa = LoadRoofNight();
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBathNight();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
            	break;
            case (int)Animations.OBJID.GLASS:
    			ssa = LoadGlassNight();
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(2);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofaNight();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwingNight();
			break;
			case (int)Animations.OBJID.TABLE:
				ssa = LoadTableNight();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 16 matches level 15 except that FENCE now returns fence 0.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv16(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(11);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				ssa = LoadRoofNight();
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBathNight();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
				ssa = LoadFence(0);
            	break;
            case (int)Animations.OBJID.GLASS:
    			ssa = LoadGlassNight();
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(2);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofaNight();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwingNight();
			break;
			case (int)Animations.OBJID.TABLE:
				ssa = LoadTableNight();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 17 moves the fence to index 1 and the swing to swing_night2. The other objects are as
    /// in level 16.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv17(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(11);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				ssa = LoadRoofNight();
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				ssa = LoadBaseShadow(3);
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBathNight();
				break;
			case (int)Animations.OBJID.BOX:
				ssa = LoadBox();
				break;
			case (int)Animations.OBJID.FENCE:
				ssa = LoadFence(1);
            	break;
            case (int)Animations.OBJID.GLASS:
    			ssa = LoadGlassNight();
            	break;
			case (int)Animations.OBJID.LADDER:
				ssa = LoadLadder(2);
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofaNight();
			break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwingNight2();
			break;
			case (int)Animations.OBJID.TABLE:
				ssa = LoadTableNight();
			break;
			default:
				break;
		}
		return ssa;
	}

    /// <summary>
    /// Level 18 uses the storm variants: storm base (slot 12), storm bath and the storm fence
    /// through LoadFenceNight. The sofa night clip and swing_night2 carry over, while roof, shadow,
    /// box, glass, ladder and table yield null.
    /// </summary>
    public static SsAnimation GetObjAnim_Lv18(int objId)
    {
		SsAnimation ssa = null;
		switch (objId)
		{
			case (int)Animations.OBJID.BASE:
				ssa = LoadBase(12);
				break;
			case (int)Animations.OBJID.BASE_ROOF:
				break;
			case (int)Animations.OBJID.BASE_SHADOW:
				break;
			case (int)Animations.OBJID.BATH:
				ssa = LoadBathStorm();
				break;
			case (int)Animations.OBJID.BOX:
				break;
			case (int)Animations.OBJID.FENCE:
				ssa = LoadFenceNight();
            	break;
            case (int)Animations.OBJID.GLASS:
            	break;
			case (int)Animations.OBJID.LADDER:
				break;
			case (int)Animations.OBJID.SOFA:
				ssa = LoadSofaNight();
				break;
			case (int)Animations.OBJID.SWING:
				ssa = LoadSwingNight2();
				break;
			case (int)Animations.OBJID.TABLE:
				break;
			default:
				break;
		}
		return ssa;
    }

    /// <summary>
    /// Returns the make animation for the single object that a level introduces or changes, or null
    /// for any other level/object pair. It reads GameData.OBJLV directly instead of going through
    /// the per-level methods.
    /// </summary>
    public static SsAnimation GetAnimObjMake(int objId)
    {
        SsAnimation ssa = null;

        // The branches are tested top to bottom, and the first one whose level and object both
        // match wins. Levels 15 and 17 each have two branches for different objects, so they never
        // shadow each other. For example, OBJLV 12 with BASE reaches LoadBaseMake(7), and OBJLV 17
        // with SWING reaches LoadSwingDestroy.
        if(GameData.OBJLV == 1 && objId == (int)Animations.OBJID.LADDER) ssa = LoadLadderMake();
        // bass
        else if(GameData.OBJLV == 2 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(0);
        else if(GameData.OBJLV == 3 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(1);
        else if(GameData.OBJLV == 4 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(2);
        else if(GameData.OBJLV == 5 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(3);
        else if(GameData.OBJLV == 6 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(4);
        else if(GameData.OBJLV == 7 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(5);
        else if(GameData.OBJLV == 8 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(6);
        // swing
        else if(GameData.OBJLV == 9 && objId == (int)Animations.OBJID.SWING) ssa = LoadSwingMake();
        // bath
        else if(GameData.OBJLV == 10 && objId == (int)Animations.OBJID.BATH) ssa = LoadBathMake();
        // sofa
        else if(GameData.OBJLV == 11 && objId == (int)Animations.OBJID.SOFA) ssa = LoadSofaMake();
        // bass
        else if(GameData.OBJLV == 12 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(7);
        else if(GameData.OBJLV == 13 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(8);
        else if(GameData.OBJLV == 14 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(9);
        else if(GameData.OBJLV == 15 && objId == (int)Animations.OBJID.BASE) ssa = LoadBaseMake(10);
        
        // roof
        else if(GameData.OBJLV == 15 && objId == (int)Animations.OBJID.BASE_ROOF) ssa = LoadRoofMake();
        
        // fence
        else if(GameData.OBJLV == 16 && objId == (int)Animations.OBJID.FENCE) ssa = LoadFenceMake(0);
        else if(GameData.OBJLV == 17 && objId == (int)Animations.OBJID.FENCE) ssa = LoadFenceMake(1);
        
        // swing
        else if(GameData.OBJLV == 17 && objId == (int)Animations.OBJID.SWING) ssa = LoadSwingDestroy();
        else if(GameData.OBJLV == 18 && objId == (int)Animations.OBJID.FENCE) ssa = LoadFenceMake(2);

        // Null when no branch matched, for example level 0, BASE at level 18, or any level above
        // 18.
        return ssa;
    }

    /// <summary>
    /// Preloads action clips and level assets into the caches. Calls that hit an already filled
    /// slot cost only the null check, so the many repeated requests below do no extra loading. The
    /// return values are discarded; only the side effect of filling the fields matters.
    /// </summary>
    public static void LoadAll()
    {
		// The local only receives return values and is never read.
		SsAnimation ssa = null;

        // ACTION
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            // Each of the five loops covers numbers 1 to GameData.CHILDMAX, filling both the loop
            // and the start slot for that number. Slot 0 is left to be filled on demand.
            ssa = LoadActionSwing(i);
            ssa = LoadActionSwingStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            ssa = LoadActionBox(i);
            ssa = LoadActionBoxStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            ssa = LoadActionGlass(i);
            ssa = LoadActionGlassStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            ssa = LoadActionBath(i);
            ssa = LoadActionBathStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            ssa = LoadActionSofa(i);
            ssa = LoadActionSofaStart(i);
        }

        // The blocks are independent ifs, not else-ifs, so every block whose bound exceeds OBJLV
        // runs. For example, OBJLV 5 runs the blocks for bounds 6 through 18, while OBJLV 0 runs
        // all eighteen. At OBJLV 18 or higher none of them runs.
        if (GameData.OBJLV < 1)
        {
            // Each block begins with a make animation that GetAnimObjMake returns at the level
            // equal to its bound, here the ladder make for level 1.
            ssa = LoadLadderMake();
            ssa = LoadLadder(0);
        }
        if (GameData.OBJLV < 2)
        {
			// Base make 0 and base 0 are the level 2 base assets. Shadow 0 and ladder 0 match what
			// GetObjAnim_Lv02 returns.
			ssa = LoadBaseMake(0);
			ssa = LoadBase(0);
            ssa = LoadBaseShadow(0);
            ssa = LoadLadder(0);
        }
        if (GameData.OBJLV < 3)
        {
			ssa = LoadBaseMake(1);
			ssa = LoadBase(1);
            ssa = LoadBaseShadow(1);
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 4)
        {
			ssa = LoadBaseMake(2);
			ssa = LoadBase(2);
            ssa = LoadBaseShadow(1);
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 5)
        {
			ssa = LoadBaseMake(3);
			ssa = LoadBase(3);
            ssa = LoadBaseShadow(2);
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 6)
        {
			ssa = LoadBaseMake(4);
			ssa = LoadBase(4);
            ssa = LoadBaseShadow(2);
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 7)
        {
			ssa = LoadBaseMake(5);
			ssa = LoadBase(5);
            ssa = LoadBaseShadow(3);
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 8)
        {
			// The bound-8 block is the first to preload the box, which GetObjAnim_Lv08 introduces.
			ssa = LoadBaseMake(6);
			ssa = LoadBase(6);
            ssa = LoadBaseShadow(3);
            ssa = LoadBox();
            ssa = LoadLadder(1);
        }
        if (GameData.OBJLV < 9)
        {
            // From here the blocks also preload each newly introduced object, here the swing
            // alongside its make clip for level 9.
            ssa = LoadSwingMake();
			ssa = LoadBase(6);
            ssa = LoadBaseShadow(3);
            ssa = LoadBox();
            ssa = LoadLadder(1);
            ssa = LoadSwing();
        }
        if (GameData.OBJLV < 10)
        {
            ssa = LoadBathMake();
			ssa = LoadBase(6);
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadLadder(1);
            ssa = LoadSwing();
        }
        if (GameData.OBJLV < 11)
        {
            ssa = LoadSofaMake();
			ssa = LoadBase(6);
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
        if (GameData.OBJLV < 12)
        {
			ssa = LoadBaseMake(7);
			ssa = LoadBase(7);
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
        if (GameData.OBJLV < 13)
        {
			ssa = LoadBaseMake(8);
			ssa = LoadBase(8);
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
        if (GameData.OBJLV < 14)
        {
			ssa = LoadBaseMake(9);
			ssa = LoadBase(9);
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadGlass();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
        if (GameData.OBJLV < 15)
        {
			// Base make 10 is the level 15 make clip. Base 10, the day roof and the roof make clip
			// are loaded alongside it.
			ssa = LoadBaseMake(10);
			ssa = LoadBase(10);
			ssa = LoadRoof();
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
            ssa = LoadGlass();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
			ssa = LoadRoofMake();
        }
        if (GameData.OBJLV < 16)
        {
			// The last three blocks preload fence make clips 0, 1 and 2 for levels 16 to 18, and
			// fences 0 to 2, together with the base 10 set.
			ssa = LoadFenceMake(0);
			ssa = LoadBase(10);
			ssa = LoadRoof();
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
			ssa = LoadFence(0);
            ssa = LoadGlass();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
        if (GameData.OBJLV < 17)
        {
			ssa = LoadFenceMake(1);
			ssa = LoadBase(10);
			ssa = LoadRoof();
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
			ssa = LoadFence(1);
            ssa = LoadGlass();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
			ssa = LoadSwing();
            ssa = LoadTable();
        }
        if (GameData.OBJLV < 18)
        {
			// The bound-18 block loads the third fence and its make clip. The storm and night
			// assets that levels 15 to 18 return are not requested anywhere in LoadAll.
			ssa = LoadFenceMake(2);
			ssa = LoadBase(10);
			ssa = LoadRoof();
            ssa = LoadBaseShadow(3);
            ssa = LoadBath();
            ssa = LoadBox();
			ssa = LoadFence(2);
            ssa = LoadGlass();
            ssa = LoadLadder(1);
            ssa = LoadSofa();
            ssa = LoadSwing();
			ssa = LoadTable();
        }
    }

    /// <summary>
    /// Drops cached references so that the lazy getters load again on their next call. LoadScene2
    /// must run again before the eagerly loaded fields are read. Whether Unity frees the underlying
    /// assets is left to the engine; this method only nulls fields.
    /// </summary>
    public static void UnloadScene2()
    {
       	int i;
        // The eager-only fields are nulled first. Once cleared they have no getter to refill them.
        p_make = null;
        p_start = null;
        p_work = null;
        p_notouch = null;

        d_next = null;
        d_prev = null;

        // The loops reuse the same size fields the arrays were created with, so each slot that
        // exists is cleared.
        for (i = 0; i < C_STOP_MAX; i++) c_stop[i] = null;
        for (i = 0; i < GameData.CHILDMAX; i++) c_default[i] = null;
		c_walk_left = null;
        c_walk_right = null;
        c_collect_end = null;
        c_collect_rope = null;
        c_collect_wood = null;
        c_ladder = null;
        c_rain = null;

        tree_night = null;
        tree_storm = null;
        tree_down = null;
        leaf_night = null;
        leaf_storm = null;
        bg_f_tree_night = null;
        bg_f_tree_storm = null;
        bg_b_tree_night = null;
        bg_b_tree_storm = null;

        // Clears slot 0 of the action arrays as well, which LoadAction* repopulates from the plain
        // object animation.
        for (i = 0; i < C_ACTION_MAX; i++)
        {
            c_box_start[i] = null;
            c_bath_start[i] = null;
            c_glass_start[i] = null;
            c_sofa_start[i] = null;
            c_swing_start[i] = null;
            c_box[i] = null;
            c_bath[i] = null;
            c_glass[i] = null;
            c_sofa[i] = null;
            c_swing[i] = null;
        }

        // Clears the force-event slots; LoadForceEvent refills them from f_event_path on the next
        // request.
        for (i = 0; i < F_EVENT_MAX; i++) f_event[i] = null;
        for (i = 0; i < B_BASE_MAX; i++) 
        {
            b_base[i] = null;
            b_make[i] = null;
        }
        b_roof = null;
        b_roof_night = null;
        b_roof_make = null;
        for (i = 0; i < B_SHADOW_MAX; i++) b_shadow[i] = null;
        bath = null;
        bath_make = null;
        bath_night = null;
        bath_storm = null;
        box = null;
         for (i = 0; i < FENCE_MAX; i++) 
        {
            fence[i] = null;
            fence_make[i] = null;
        }
        fence_night = null;
        glass = null;
        glass_night = null;
        for (i = 0; i < LADDER_MAX; i++) ladder[i] = null;
        ladder_make = null;
        sofa = null;
        sofa_make = null;
        sofa_night = null;
        swing = null;
        swing_make = null;
        swing_night = null;
        swing_night2 = null;
        swing_destroy = null;
        table = null;
        table_night = null;
        rain_scene = null;

        // The rabbit fields that LoadScene2 fills, such as r_wait, are nulled here alongside the
        // lazily loaded ones.
        r_walk_left = null;
        r_walk_right = null;
        r_walk_left2 = null;
        r_walk_right2 = null;
        r_walk3 = null;
        r_wait = null;
        r_stop = null;
        r_down = null;
        r_sofa = null;

        b_walk_left = null;
        b_walk_right = null;
        b_walk2 = null;
        b_stop1 = null;
        b_stop2 = null;

        g_pear = null;
        g_baby = null;
        g_car = null;
        g_car_baby = null;
        g_car2 = null;
        g_all = null;
        g_all2 = null;
        g_all3 = null;
    }

    // OBJ ID
    [System.Serializable]
    public enum OBJID
    {
        /// <summary>
        /// Values run from 0 for BASE to 10 for TABLE, and callers pass them as int to the
        /// switch-based getters. MAX equals 11, the number of objects. It matches no case, so every
        /// getter returns null for it.
        /// </summary>
        BASE = 0,
        BASE_ROOF,
        BASE_SHADOW,
        BATH,
        BOX,
        FENCE,
        GLASS,
        LADDER,
        SOFA,
        SWING,
        TABLE,
        MAX,
    }
}
