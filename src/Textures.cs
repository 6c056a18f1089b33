/// <summary>
/// Keeps a scene's textures in static fields so other code can read them once they are loaded.
/// LoadScene2 sets every field from Unity's Resources folder, picking language versions of most
/// images by a file-name suffix. UnLoadScene2 sets the same fields back to null. Several array
/// slots stay null by design even after loading, so readers must check each entry. Array sizes come
/// from GameData constants and from the two counts declared here.
/// </summary>
public static class Textures{
	public static UnityEngine.Texture2D[] s2_prog_lv  = new UnityEngine.Texture2D[GameData.PROGRESS_LV_MAX];
	public static UnityEngine.Texture2D s2_d_undisp;
	public static UnityEngine.Texture2D s2_de_undisp;
	public static UnityEngine.Texture2D[] s2_d_label = new UnityEngine.Texture2D[GameData.LVMAX];
	public static UnityEngine.Texture2D[] s2_de_label = new UnityEngine.Texture2D[GameData.LVMAX];
	public static UnityEngine.Texture2D[] s2_d_00 = new UnityEngine.Texture2D[GameData.LVMAX];
	public static UnityEngine.Texture2D[] s2_d_01 = new UnityEngine.Texture2D[GameData.LVMAX];
	public static UnityEngine.Texture2D[] s2_d_02 = new UnityEngine.Texture2D[GameData.LVMAX];
	public static UnityEngine.Texture2D s2_f_event;
	public static UnityEngine.Texture2D s2_l_event;
	public static UnityEngine.Texture2D s2_atention;
	/// <summary>
	/// The array below is sized from this value when the class initializes, and both load and
	/// unload loops read it again, so the two must stay equal.
	/// </summary>
	public static int ENDINGTEXT = 14;
	public static UnityEngine.Texture2D[] ending_text = new UnityEngine.Texture2D[ENDINGTEXT];
	/// <summary>
	/// The last of these slots holds the language-neutral empty lyric image rather than a numbered
	/// one.
	/// </summary>
	public static int LYLICMAX = 20;
	public static UnityEngine.Texture2D[] ending_lylic = new UnityEngine.Texture2D[LYLICMAX];
	public static UnityEngine.Texture2D night_tree;
	public static UnityEngine.Texture2D night_land;
	public static UnityEngine.Texture2D night_leaf_f;
	public static UnityEngine.Texture2D night_leaf_b;
	public static UnityEngine.Texture2D bt_event;
	public static void LoadScene2()
	{
		int i = 0;
		string lang_ext = null;
		// Japanese uses no suffix and gets no event or notice textures, so those three stay null;
		// any other language appends "_en" to localized paths.
		if(GameData.SYSTEMLANG == GameData.LANG_JP)
		{
			lang_ext = "";
			s2_f_event = null;
			s2_l_event = null;
			s2_atention = null;
		}
		else
		{
			lang_ext = "_en";
			s2_f_event = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/event_en");
			s2_l_event = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/lax_en");
			s2_atention = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/event_tex_en");
		}
		for(i = 0; i < GameData.PROGRESS_LV_MAX; i += 1)
		{
			// The index is appended after a fixed "0", so i = 3 gives "progress_03"; a value of 10
			// or more would give "progress_010".
			s2_prog_lv[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/progress_0" + i);
		}
		// Every level gets a label, while the other four arrays are cleared so that levels not
		// filled below stay null instead of keeping a texture from an earlier load.
		for(i = 0; i < GameData.LVMAX; i += 1)
		{
			s2_d_label[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/ld_" + i.ToString("00") + lang_ext);
			s2_de_label[i] = null;
			s2_d_00[i] = null;
			s2_d_01[i] = null;
			s2_d_02[i] = null;
		}
		// A single texture object is shared by levels 1, 2, 4, 6 and 7, the same levels that get
		// textures in s2_d_01 and s2_d_02.
		UnityEngine.Texture2D eventLabel = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/l_event" + lang_ext);
		s2_de_label[1] = eventLabel;
		s2_de_label[2] = eventLabel;
		s2_de_label[4] = eventLabel;
		s2_de_label[6] = eventLabel;
		s2_de_label[7] = eventLabel;
		// Levels 0, 3, 5, 8, 9 and 10 use s2_d_00, and the other levels up to 7 use s2_d_01;
		// writing index 10 needs LVMAX to be at least 11.
		s2_d_00[0] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_00" + lang_ext);
		s2_d_00[3] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_03" + lang_ext);
		s2_d_00[5] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_05" + lang_ext);
		s2_d_00[8] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_08" + lang_ext);
		s2_d_00[9] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_09" + lang_ext);
		s2_d_00[10] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_10" + lang_ext);
		s2_d_01[1] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_01" + lang_ext);
		s2_d_01[2] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_02" + lang_ext);
		s2_d_01[4] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_04" + lang_ext);
		s2_d_01[6] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_06" + lang_ext);
		s2_d_01[7] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_07" + lang_ext);
		s2_d_02[1] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_01" + lang_ext);
		s2_d_02[2] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_02" + lang_ext);
		s2_d_02[4] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_04" + lang_ext);
		s2_d_02[6] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_06" + lang_ext);
		s2_d_02[7] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_07" + lang_ext);
		// These two placeholder images have no language suffix.
		s2_d_undisp = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/dd_undisp");
		s2_de_undisp = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/de_undisp");
		for(i = 0; i < ENDINGTEXT; i += 1)
		{
			// The index is not zero-padded, so paths run from "ending0" to "ending13" before the
			// suffix.
			ending_text[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/ending" + i + lang_ext);
		}
		for(i = 0; i < LYLICMAX - 1; i += 1)
		{
			ending_lylic[i] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/lylic" + i.ToString("00") + lang_ext);
		}
		ending_lylic[LYLICMAX - 1] = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/lylic_empty");
		night_tree = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/tree_night");
		night_land = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/land_night");
		night_leaf_f = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/leaf_f_night");
		night_leaf_b = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/main/leaf_b_night");
		// Unlike the three event textures, this image is loaded for Japanese as well, just without
		// the suffix.
		bt_event = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Images/ui/storelink" + lang_ext);
	}
	public static void UnLoadScene2()
	{
		int i = 0;
		s2_f_event = null;
		s2_l_event = null;
		s2_atention = null;
		for(i = 0; i < GameData.PROGRESS_LV_MAX; i += 1)
		{
			s2_prog_lv[i] = null;
		}
		for(i = 0; i < GameData.LVMAX; i += 1)
		{
			s2_d_label[i] = null;
			s2_de_label[i] = null;
			s2_d_00[i] = null;
			s2_d_01[i] = null;
			s2_d_02[i] = null;
		}
		s2_d_undisp = null;
		s2_de_undisp = null;
		for(i = 0; i < ENDINGTEXT; i += 1)
		{
			ending_text[i] = null;
		}
		// Unlike the load loop, this one clears all LYLICMAX slots, including the empty-lyric
		// slot.
		for(i = 0; i < LYLICMAX; i += 1)
		{
			ending_lylic[i] = null;
		}
		night_tree = null;
		night_land = null;
		night_leaf_f = null;
		night_leaf_b = null;
		bt_event = null;
	}
}
