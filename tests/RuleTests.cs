/*
 * Checks single rules of the scene by calling S2Manager, Diary, EventObj, Animations and Textures
 * members directly after a Play start, instead of playing whole scenes. Most tests set GameData
 * fields or S2Manager arrays by hand and then assert the result, so each outcome depends only on
 * those values and on the levels in the prefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using TARGET = S2Manager.TARGET;

// The rules that the game rests on.
public class RuleTests
{
    /// <summary>
    /// Object level 13 with forced events 1, 2, 4, 6 and 7 done, as in the game tests.
    /// </summary>
    const string LEVEL_13 = ".INITGAME=1 .SCENARIOLV=7 .OBJECTLV=13 .F_EVENT_ID=5 .F_EVENT_DONE1=1 .F_EVENT_DONE2=1 .F_EVENT_DONE4=1 .F_EVENT_DONE6=1 .F_EVENT_DONE7=1";

    [Fact]
    public void RouteTable_SetTargetWalksTheRouteArrivesAndEventLaxFinishWalksBack()
    {
        using var play = new Play(LEVEL_13);
        var s = play.s2m;
        // Sending to the sofa takes child 0 and moves one count from FIELD to SOFA at once. The
        // route starts at the TABLE point, its first stop on the way.
        s.SetTarget((int)TARGET.SOFA);
        Assert.Equal((int)TARGET.SOFA, s.target_id[0]);
        Assert.Equal(4, s.target_num[(int)TARGET.FIELD]);
        Assert.Equal(1, s.target_num[(int)TARGET.SOFA]);
        Assert.Equal(s.route[(int)TARGET.TABLE].transform.position, s.child[0].destPos);
        // On arrival the child stands at the sofa point, is hidden and is counted by the sofa.
        play.WaitFor(() => s.eventlax[0] == (int)TARGET.SOFA, 10);
        Assert.Equal(s.route[(int)TARGET.SOFA].transform.position, s.child[0].transform.position);
        Assert.False(s.child[0].gameObject.activeSelf);
        Assert.Equal(1, s.sofa.childCnt);
        // Finishing the play sends the child back at once. The FIELD count returns to 5 before the
        // walk, and target_id goes to -1 only on arrival, leaving current_id at FIELD.
        s.EventLaxFinish((int)TARGET.SOFA);
        Assert.Equal(-1, s.eventlax[0]);
        Assert.Equal((int)TARGET.FIELD, s.target_id[0]);
        Assert.Equal(s.route[(int)TARGET.TABLE].transform.position, s.child[0].destPos);
        Assert.Equal(5, s.target_num[(int)TARGET.FIELD]);
        play.WaitFor(() => s.target_id[0] == -1, 10);
        Assert.Equal((int)TARGET.FIELD, s.current_id[0]);
    }

    // Every other child already goes to the target, so the one on the ladder is stolen (the steal picks
    // at random and may give up, so it is tried again) and snapped to the ladder end that the new route
    // starts from.
    static void StealFromTheLadder(S2Manager s, int target, int start, int busyTarget, int routeIndex, int current)
    {
        // Each attempt rebuilds the whole setup before calling SetTarget again. The tests assert
        // the outcome afterwards, so running out of attempts shows up as a failure.
        for (int attempt = 0; attempt < 50 && s.target_id[0] != target; attempt++)
        {
            for (int i = 1; i < 5; i++) { s.target_id[i] = target; s.current_id[i] = (int)TARGET.FIELD; }
            // Child 0 is mid-route from start to busyTarget at route_index, standing at the given
            // ladder end.
            s.start_id[0] = start;
            s.target_id[0] = busyTarget;
            s.route_index[0] = routeIndex;
            s.current_id[0] = current;
            // A fresh array of 11 counts, one per target index, with 4 on the target and 1 on the
            // busy target.
            s.target_num = new int[11];
            s.target_num[target] = 4;
            s.target_num[busyTarget] = 1;
            s.SetTarget(target);
        }
    }

    [Fact]
    public void RouteTable_AStolenChildOnTheLadderIsSnappedToTheEndItsNewRouteStartsFrom()
    {
        using var play = new Play(LEVEL_13);
        var s = play.s2m;
        // FIELD to BASE, climbing from LADDER_B to LADDER_T, sent to the sofa: from LADDER_T.
        StealFromTheLadder(s, (int)TARGET.SOFA, (int)TARGET.FIELD, (int)TARGET.BASE, 1, (int)TARGET.LADDER_B);
        Assert.Equal((int)TARGET.LADDER_T, s.start_id[0]);
        Assert.Equal((int)TARGET.SOFA, s.target_id[0]);
        Assert.Equal(s.route[(int)TARGET.LADDER_B].transform.position, s.child[0].destPos);
        Assert.Equal("child_ladder_ssa", Play.Clip(s.child[0]._child));
        // The stolen child leaves BASE at 0 and makes SOFA 5: the four already there plus itself.
        Assert.Equal(new[] { 0, 5 }, new[] { s.target_num[(int)TARGET.BASE], s.target_num[(int)TARGET.SOFA] });
        // BASE to FIELD, climbing down from LADDER_T, sent to the glass: from LADDER_B.
        StealFromTheLadder(s, (int)TARGET.GLASS, (int)TARGET.BASE, (int)TARGET.FIELD, 1, (int)TARGET.LADDER_T);
        Assert.Equal((int)TARGET.LADDER_B, s.start_id[0]);
        Assert.Equal(s.route[(int)TARGET.LADDER_T].transform.position, s.child[0].destPos);
        Assert.Equal("child_ladder_ssa", Play.Clip(s.child[0]._child));
    }

    [Fact]
    public void GetNextPosField0_EachChildHoldsOneCellAndNoCellHasTwoChildren()
    {
        using var play = new Play();
        var s = play.s2m;
        // 300 calls cycle through the five children, 60 each. After every move the child's cell
        // holds its index, a left cell is released, and exactly five cells are taken, with -1
        // marking a free cell.
        for (int n = 0; n < 300; n++)
        {
            int i = n % 5, before = s.childPos[i];
            int cell = s.GetNextPosField0(i);
            Assert.Equal(s.childPos[i], cell);
            Assert.Equal(i, s.field00Chk[cell]);
            if (cell != before) Assert.NotEqual(i, s.field00Chk[before]);
            Assert.Equal(5, s.field00Chk.Count(c => c != -1));
        }
    }

    [Fact]
    public void SetCollectGauge_BlanksLeadingDigitsBelowAHundred()
    {
        using var play = new Play();
        var s = play.s2m;
        // The digits are the percentage's hundreds, tens and ones, truncated: 0.734 gives 73, so
        // the tens read 07 and the ones 03. Leading zeros below 100 become null sprites, but the
        // ones digit always shows, so 0 reads null, null, 00.
        string[] Digits(float g) { s.SetCollectGauge(g); return s.gauge_num.Select(d => d.spriteName.Replace("number_", "")).ToArray(); }
        Assert.Equal(new[] { "null", "null", "00" }, Digits(0));
        Assert.Equal(new[] { "null", "null", "07" }, Digits(0.07f));
        Assert.Equal(new[] { "null", "07", "03" }, Digits(0.734f));
        Assert.Equal(new[] { "01", "00", "00" }, Digits(1));
    }

    [Fact]
    public void GetProgressTime_IsTheShareOfTheLevelsCollectTimeGone()
    {
        using var play = new Play();
        var s = play.s2m;
        GameData.OBJLV = 5;
        // A quarter of level 5's collect time is left, so progress is 1 − 0.25 = 0.75.
        s.collect_end_time = DateTime.Now.Ticks + GameData.COLLECT_TIME_MAX[5] / 4;
        Assert.InRange(s.GetProgressTime(), 0.74f, 0.76f);
        // An end time already passed gives exactly 1, not more.
        s.collect_end_time = DateTime.Now.Ticks - 1;
        Assert.Equal(1f, s.GetProgressTime());
    }

    [Fact]
    public void ForceEventCheck_ShowsTheMarkerOnlyAtScenarioLevelsWithAnEventLeft()
    {
        using var play = new Play();
        var s = play.s2m;
        // Where runs lazily, so GameData.LV is changed level by level only while Assert.Equal
        // enumerates. The m_state check afterwards sees what level 10, the last level and one with
        // a marker, left behind.
        var shown = Enumerable.Range(0, 11).Where(lv => { GameData.LV = lv; s.ForceEventCheck(); return s.forceEvent.activeSelf; });
        Assert.Equal(new[] { 1, 2, 4, 6, 7, 10 }, shown);
        Assert.Equal(4, s.m_state);
    }

    [Fact]
    public void Animations_PickEachObjectsClipAndMakeClipByObjectLevel()
    {
        using var play = new Play();
        // Both helpers set the global object level before asking, and they get null where an
        // object has no clip at that level: the base at 0, the glass at 18 and the base make clip
        // at 9.
        string Level(int lv, Animations.OBJID id) { GameData.OBJLV = lv; return Animations.GetAnimObjLevel((int)id)?.name; }
        string Make(int lv, Animations.OBJID id) { GameData.OBJLV = lv; return Animations.GetAnimObjMake((int)id)?.name; }
        Assert.Null(Level(0, Animations.OBJID.BASE));
        Assert.Equal("base_base03_ssa", Level(5, Animations.OBJID.BASE));
        Assert.Equal("base_base07_ssa", Level(12, Animations.OBJID.BASE));
        Assert.Equal("base_storm_ssa", Level(18, Animations.OBJID.BASE));
        Assert.Equal("ladder_night_ssa", Level(15, Animations.OBJID.LADDER));
        Assert.Null(Level(18, Animations.OBJID.GLASS));
        Assert.Equal("ladder_make_ssa", Make(1, Animations.OBJID.LADDER));
        Assert.Equal("base_make10_ssa", Make(15, Animations.OBJID.BASE));
        Assert.Equal("base_roof_make_ssa", Make(15, Animations.OBJID.BASE_ROOF));
        Assert.Equal("swing_destroy_ssa", Make(17, Animations.OBJID.SWING));
        Assert.Null(Make(9, Animations.OBJID.BASE));
    }

    [Fact]
    public void Textures_LoadTheNamesOfTheLanguage()
    {
        // In a Japanese run the names lack the _en suffix and s2_f_event is null. Forcing
        // SYSTEMLANG to English and reloading gives the _en names.
        using var play = new Play(culture: "ja-JP");
        Assert.Equal("ld_03", Textures.s2_d_label[3].name);
        Assert.Null(Textures.s2_f_event);
        Assert.Equal("storelink", Textures.bt_event.name);
        Assert.Equal("bt_alpaca", play.s2m.BtSound.spriteName);
        GameData.SYSTEMLANG = GameData.LANG_EN;
        Textures.LoadScene2();
        Assert.Equal("ld_03_en", Textures.s2_d_label[3].name);
        Assert.Equal("event_en", Textures.s2_f_event.name);
        // Lyric 18 has its own texture, while slot 19 holds the empty lyric.
        Assert.Equal("lylic18_en", Textures.ending_lylic[18].name);
        Assert.Equal("lylic_empty", Textures.ending_lylic[19].name);
    }

    [Fact]
    public void EventObj_CountsItsChildrenAndPlaysTheClipForThatMany()
    {
        using var play = new Play(LEVEL_13);
        var swing = play.s2m.swing;
        // Each AddChild raises childCnt and plays the clip for that many children. ReleaseChild
        // steps back down from 2 to 1 to the base clip, and PlayCount follows: 1 for the one-child
        // clip and 0 for the base.
        swing.AddChild((int)TARGET.SWING);
        swing.AddChild((int)TARGET.SWING);
        Assert.Equal(2, swing.childCnt);
        Assert.Equal("swing_action2_start_ssa", Play.Clip(swing._eventObj));
        swing.ReleaseChild();
        Assert.Equal("swing_action1_ssa", Play.Clip(swing._eventObj));
        Assert.Equal(1, swing._eventObj.PlayCount);
        swing.ReleaseChild();
        Assert.Equal("swing_base_ssa", Play.Clip(swing._eventObj));
        Assert.Equal(0, swing._eventObj.PlayCount);
    }

    [Fact]
    public void Diary_ShowsUndispPagesAndTheEventHalfOnlyOnceTheEventIsDone()
    {
        using var play = new Play(".INITGAME=1 .SCENARIOLV=2 .OBJECTLV=3 .F_EVENT_ID=1 .F_EVENT_DONE1=1");
        var d = play.s2m.diary;
        d.Open();
        (string, string) Page(int p) { d.DispPage(p); return (Play.Texture("diary_page"), Play.Obj("diary_event_page") == null ? null : Play.Texture("diary_event_page")); }
        // Page gives null for the event half when that object is absent. With scenario 2 and event
        // 1 done: page 1 shows its done event, page 2's event is still undisp, and page 3, past
        // the scenario level, is undisp as a whole.
        Assert.Equal(("dd_00_en", null), Page(0));
        Assert.Equal(("dd_01_en", "de_01_en"), Page(1));
        Assert.Equal(("dd_02_en", "de_undisp"), Page(2));
        Assert.Equal(("dd_undisp", null), Page(3));
    }

    [Fact]
    public void HarmlessMistakes_AreIgnored()
    {
        using var play = new Play(".INITGAME=1 .SCENARIOLV=4 .OBJECTLV=7 .F_EVENT_ID=3 .F_EVENT_DONE1=1 .F_EVENT_DONE2=1 .F_EVENT_DONE4=1");
        var s = play.s2m;
        // The children sent anywhere are five minus those counted on FIELD.
        int Sent() => 5 - s.target_num[(int)TARGET.FIELD];
        // A touch on the base below scenario level 5.
        play.TapOn("event_base");
        Assert.Equal(0, Sent());
        // A touch during a forced event or while building.
        GameData.LV = 5;
        s.s_state = 1;
        play.TapOn("event_base");
        s.s_state = 0;
        s.m_state = 3;
        play.TapOn("event_base");
        Assert.Equal(0, Sent());
        s.m_state = 0;
        play.TapOn("event_base");
        Assert.Equal(1, Sent());
        // A disabled button.
        s.btCollect.isEnabled = false;
        play.host.Press("btCollect");
        Assert.Equal(0, s.m_state);
    }
}
