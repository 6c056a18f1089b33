/*
 * Drives the whole game through Play, one scenario per test. Each test starts a run from a prefs
 * string, presses buttons, taps objects and steps the host, then checks scene state, sprite, clip
 * and texture names, the captured activity output and the prefs written back. The prefs string
 * sets the starting point, so a test can begin mid-game, for example at a level whose collect is
 * already done. Texture and sprite names carry the _en suffix because Play defaults to the en-US
 * culture.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, through the host's scene 2.
public class GameTests
{
    /// <summary>
    /// Marks forced events 1, 2, 4, 6 and 7 done with event id 5, so the level 13 and 15 starts
    /// below are not held by a pending forced event.
    /// </summary>
    const string EVENTS_DONE_TO_7 = ".F_EVENT_ID=5 .F_EVENT_DONE1=1 .F_EVENT_DONE2=1 .F_EVENT_DONE4=1 .F_EVENT_DONE6=1 .F_EVENT_DONE7=1";

    [Fact]
    public void Start_BuildsTheSceneInTheLanguageWithBgmAndWanderingChildren()
    {
        using var play = new Play();
        var s = play.s2m;
        Assert.Equal("bt_alpaca_en", s.BtSound.spriteName);
        Assert.Equal("tap", GameSounds.button.name);
        Assert.Equal("bgm1", s.audio.clip.name);
        Assert.True(s.audio.isPlaying);
        // Children stop for a while and then walk on, so after a minute they still move.
        play.host.Wait(60);
        // Positions are sampled five seconds apart. The check passes if any one of the five
        // children moved, because a single child may be in a pause.
        var start = s.child.Select(c => c.transform.position).ToArray();
        play.host.Wait(5);
        Assert.Contains(Enumerable.Range(0, 5), i => s.child[i].transform.position != start[i]);
    }

    [Fact]
    public void Opening_OnAFirstPlayShowsItsTextsThenTheDiary()
    {
        // The empty prefs string leaves .INITGAME unset, which starts the opening. The main menu
        // stays hidden until both opening texts have shown.
        using var play = new Play("");
        Assert.False(play.s2m.mainMenu.activeSelf);
        Assert.Equal("ending0_en", Play.Texture("opening_text"));
        play.host.Wait(4);
        Assert.Equal("ending1_en", Play.Texture("opening_text"));
        play.host.Wait(3);
        Assert.True(play.s2m.mainMenu.activeSelf);
        Assert.True(play.s2m.diary.panel.activeSelf);
        // The finished opening is saved, so the next start skips it.
        Assert.Equal("1", play.Saved(".INITGAME"));
    }

    [Fact]
    public void Collect_SendsThreeChildrenAndTheWorkerAndFillsTheGaugeWithTheClock()
    {
        using var play = new Play();
        var s = play.s2m;
        // The default prefs start idle in m_state 0. Pressing Collect moves to state 1 and saves
        // the end time so that it survives a restart.
        play.host.Press("btCollect");
        Assert.Equal(1, s.m_state);
        Assert.Equal(s.collect_end_time.ToString(), play.Saved(".COLLECT_ENDTIME"));
        // Only children 2, 3 and 4 are sent to collect. Children 0 and 1 are left out of this
        // check.
        Assert.All(s.child.Skip(2), c => Assert.Equal((int)Child.STATE.COLLECT, c.state));
        play.WaitFor(() => s.worker.gameObject.activeSelf, 10);
        // Pulling the end time to now makes the clock expire, so one short step completes the
        // collect instead of waiting out the level's full time.
        s.collect_end_time = DateTime.Now.Ticks;
        play.host.Wait(0.1f);
        // The three digits are hundreds, tens and ones, so a full gauge reads 1, 0, 0.
        Assert.Equal(new[] { "number_01", "number_00", "number_00" }, s.gauge_num.Select(g => g.spriteName));
        Assert.Equal("prog_make_en_ssa", Play.Clip(s._btCollect));
        Assert.Equal("progress_05", Play.Texture("progress"));
        Assert.Equal(2, s.m_state);
        Assert.False(s.worker.gameObject.activeSelf);
    }

    [Fact]
    public void Collect_FollowsTheClockAcrossARestart()
    {
        // The end time lies 9 s ahead and state 1 comes from prefs, so the restored run resumes
        // the running clock partway through instead of starting a new collect.
        var end = DateTime.Now.Ticks + 9 * TimeSpan.TicksPerSecond;
        using var play = new Play(".INITGAME=1 .S2MAINSTATE=1 .COLLECT_ENDTIME=" + end);
        Assert.InRange(play.s2m.collect_bar.sliderValue, 0.5f, 0.6f);
        // The tens digit 5 agrees with the slider range: a value between 0.5 and 0.6 reads as 50
        // to 59.
        Assert.Equal("number_05", play.s2m.gauge_num[1].spriteName);
        Assert.Equal("progress_02", Play.Texture("progress"));
        Assert.Equal("prog_work_en_ssa", Play.Clip(play.s2m._btCollect));
    }

    [Fact]
    public void Build_RaisesTheLevelSavesItOpensTheDiaryAndClosingBringsTheChildrenBack()
    {
        // S2MAINSTATE 2 is a finished collect, so the same button now builds instead of
        // collecting.
        using var play = new Play(".INITGAME=1 .S2MAINSTATE=2");
        var s = play.s2m;
        play.host.Press("btCollect");
        Assert.Equal("prog_notouch_ssa", Play.Clip(s._btCollect));
        // The level rises within two seconds, while the make clip plays and every child is hidden.
        play.WaitFor(() => GameData.OBJLV == 1, 2);
        Assert.Equal("ladder_make_ssa", Play.Clip(s.ladder._eventObj));
        Assert.All(s.child, c => Assert.False(c.gameObject.activeSelf));
        // After the make clip the ladder settles on its level base clip, and both levels are saved
        // as 1.
        play.host.Wait(1.5f);
        Assert.Equal("ladder_base00_ssa", Play.Clip(s.ladder._eventObj));
        Assert.Equal("1", play.Saved(".OBJECTLV"));
        Assert.Equal("1", play.Saved(".SCENARIOLV"));
        Assert.Equal("ld_01_en", Play.Texture("diary_label"));
        // Closing the diary after a build brings every child back. It also shows the forced event
        // marker, since scenario level 1 has a forced event (see ForceEventCheck in the rule
        // tests).
        play.host.Press("btClose");
        Assert.All(s.child, c => Assert.True(c.gameObject.activeSelf));
        Assert.True(s.forceEvent.activeSelf);
        Assert.True(s.btDiary.isEnabled);
    }

    [Fact]
    public void DiaryFromTheMenu_TurnsPagesAndClosesWithoutTheNotice()
    {
        // Scenario level 2 opens the diary on its own page, and Prev reaches the pages before it.
        using var play = new Play(".INITGAME=1 .SCENARIOLV=2 .OBJECTLV=3 .F_EVENT_ID=2 .F_EVENT_DONE1=1 .F_EVENT_DONE2=1");
        var s = play.s2m;
        play.host.Press("btDiary");
        Assert.Equal("ld_02_en", Play.Texture("diary_label"));
        play.host.Press("btNext");
        Assert.Equal("ld_03_en", Play.Texture("diary_label"));
        Assert.Equal("diary_next_ssa", Play.Clip(s.diary._next));
        // Turning a page plays the page sound as a one-shot.
        Assert.Equal("page", s.audio.lastOneShot.name);
        play.host.Press("btPrev");
        play.host.Press("btPrev");
        Assert.Equal("ld_01_en", Play.Texture("diary_label"));
        // A child hidden before closing stays hidden. Closing a diary opened from the menu does
        // not restore the children, unlike closing it after a build.
        s.child[0].DoInactive();
        play.host.Press("btClose");
        Assert.False(s.diary.panel.activeSelf);
        Assert.False(s.child[0].gameObject.activeSelf);
    }

    [Fact]
    public void PlayAtAnObject_ChildrenWalkThereTheObjectPlaysForThemAndTheyWalkBack()
    {
        // Level 13 with events up to 7 done shows the swing hint marker.
        using var play = new Play(".INITGAME=1 .SCENARIOLV=7 .OBJECTLV=13 " + EVENTS_DONE_TO_7);
        var s = play.s2m;
        Assert.True(s.lax_event2.activeSelf);
        // Two taps send two children. The first tap also hides the hint and saves its attention
        // flag.
        play.TapOn("event_swing");
        play.TapOn("event_swing");
        Assert.False(s.lax_event2.activeSelf);
        Assert.Equal("1", play.Saved(".L_ATENTION6"));
        // The walk there takes several seconds, so the test steps until both children have
        // arrived.
        play.WaitFor(() => s.swing.childCnt == 2, 10);
        Assert.Equal("swing_action2_start_ssa", Play.Clip(s.swing._eventObj));
        // Once all five children are counted on the field again, the swing has released them and
        // is back on its base clip.
        play.WaitFor(() => s.target_num[(int)S2Manager.TARGET.FIELD] == 5, 10);
        Assert.Equal("swing_base_ssa", Play.Clip(s.swing._eventObj));
    }

    [Fact]
    public void ForcedEvent_LocksCollectThenATapPlaysItSetsItsFlagsAndOpensTheDiary()
    {
        // Scenario level 1 with no event done holds the scene in state 4 with the collect button
        // locked.
        using var play = new Play(".INITGAME=1 .SCENARIOLV=1 .OBJECTLV=1");
        var s = play.s2m;
        Assert.Equal(4, s.m_state);
        Assert.Equal("prog_notouch_ssa", Play.Clip(s._btCollect));
        play.TapOn("force_event");
        Assert.Equal("ladder_event01_ssa", Play.Clip(s.ladder._eventObj));
        // s_state 1 marks the event as playing. Touches on objects are ignored meanwhile, as the
        // rule tests check.
        Assert.Equal(1, s.s_state);
        play.host.Wait(1.5f);
        Assert.Equal("1", play.Saved(".F_EVENT_DONE1"));
        Assert.Equal("1", play.Saved(".F_EVENT_ID"));
        Assert.Equal("de_01_en", Play.Texture("diary_event_page"));
        // Once the event is done, the diary opens on its event page and m_state drops back to 0,
        // which unlocks collect.
        Assert.Equal(0, s.m_state);
        play.host.Press("btClose");
        Assert.False(s.forceEvent.activeSelf);
    }

    [Fact]
    public void SandStorm_AfterBuildingLevel14RunsThenLeavesTheRabbitAndTwoChildren()
    {
        // Pressing Collect with a finished collect at object level 13 builds level 14. Closing the
        // diary then starts the sand storm.
        using var play = new Play(".INITGAME=1 .SCENARIOLV=7 .OBJECTLV=13 .S2MAINSTATE=2 " + EVENTS_DONE_TO_7);
        var s = play.s2m;
        play.host.Press("btCollect");
        play.host.Wait(2);
        play.host.Press("btClose");
        // The menu hides while the sand runs and comes back after it. Afterwards only children 0,
        // 3 and 4 are active.
        Assert.True(s.effect.sand[0].activeSelf);
        Assert.False(s.mainMenu.activeSelf);
        play.host.Wait(3.5f);
        Assert.True(s.mainMenu.activeSelf);
        Assert.False(s.effect.sand[0].activeSelf);
        Assert.Equal(new[] { true, false, false, true, true }, s.child.Select(c => c.gameObject.activeSelf));
        Assert.Equal("ghost_base_ssa", Play.Clip(s.ghost._ghost));
    }

    [Fact]
    public void LevelScenes_NightRainNightRainAndStorm()
    {
        // Each block is a separate run because the scene for the saved levels is already in place
        // when the constructor returns.
        using (var play = new Play(".INITGAME=1 .SCENARIOLV=9 .OBJECTLV=15 .S2MAINSTATE=2 " + EVENTS_DONE_TO_7))
        {
            Assert.Equal("land_night", Play.Texture("land"));
            Assert.Equal("ghost_baby_ssa", Play.Clip(play.s2m.ghost._ghost));
            // Building level 16: the sand is a one-shot and goes away by itself.
            play.host.Press("btCollect");
            play.host.Wait(3);
            play.host.Press("btClose");
            Assert.True(play.s2m.effect.sand[1].activeSelf);
            play.host.Wait(3.5f);
            Assert.False(play.s2m.effect.sand[1].activeSelf);
        }
        // Level 16 plays the rain clip with its own BGM and leaves only children 0, 1 and 4.
        using (var play = new Play(".INITGAME=1 .SCENARIOLV=9 .OBJECTLV=16"))
        {
            Assert.Equal("rain_base_ssa", Play.Clip(play.s2m.rain));
            Assert.Equal("normalrain", play.s2m.audio.clip.name);
            Assert.Equal(new[] { true, true, false, false, true }, play.s2m.child.Select(c => c.gameObject.activeSelf));
        }
        using (var play = new Play(".INITGAME=1 .SCENARIOLV=9 .OBJECTLV=17"))
        {
            Assert.Equal("tree_night", Play.Texture("night_tree"));
            Assert.Equal("rabit_stop4_ssa", Play.Clip(play.s2m.child[0]._child));
        }
        // Level 18 with event 10 done shows the storm: the rain BGM plays and every child is
        // hidden.
        using (var play = new Play(".INITGAME=1 .SCENARIOLV=10 .OBJECTLV=18 .F_EVENT_DONE10=1"))
        {
            Assert.True(play.s2m.effect.storm.activeSelf);
            Assert.Equal("rain", play.s2m.audio.clip.name);
            Assert.Equal("ghost_all_ssa", Play.Clip(play.s2m.ghost._ghost));
            Assert.All(play.s2m.child, c => Assert.False(c.gameObject.activeSelf));
        }
    }

    [Fact]
    public void Ending_RunsThroughTheCreditsAndATapResetsProgressToTheOpening()
    {
        // At scenario level 10, tapping the forced event marker starts the ending.
        using var play = new Play(".INITGAME=1 .SCENARIOLV=10 .OBJECTLV=18 .F_EVENT_ID=5");
        var s = play.s2m;
        play.TapOn("force_event");
        play.host.Wait(3.5f);
        Assert.Equal("ending2_en", Play.Texture("ending_text02"));
        // The ending is long. The waits allow up to 120 s for the lyrics, 300 s more for the
        // credits and 40 s for the end flag.
        play.WaitFor(() => Play.Obj("lylic") != null, 120);
        play.WaitFor(() => Play.Obj("credit") != null, 300);
        Assert.Equal("ending11_en", Play.Texture("credit"));
        play.WaitFor(() => s.endingFin, 40);
        // 320, 480 is the centre of the default 640 by 960 screen. The tap after the end resets
        // both levels, saves .INITGAME as 0 and sets the opening flag again.
        play.host.Tap(320, 480);
        Assert.Equal(0, GameData.OBJLV);
        Assert.Equal("0", play.Saved(".SCENARIOLV"));
        Assert.Equal("1", play.Saved(".PLAYEND"));
        Assert.Equal("0", play.Saved(".INITGAME"));
        Assert.True(s.effect.opening);
    }

    [Fact]
    public void RecommendedApps_DisableTheButtonsOpenMarketLinksAndBackReenables()
    {
        using var play = new Play();
        var s = play.s2m;
        // The apps panel disables the menu buttons, so Collect does nothing and the state stays 0.
        play.host.Press("btAlpaca");
        Assert.False(s.btCollect.isEnabled);
        play.host.Press("btCollect");
        Assert.Equal(0, s.m_state);
        // The rect's y is flipped against Screen.height, as for a rect measured from the top. The
        // 10-pixel offsets place the tap just inside its corner.
        play.host.Tap(s._rect_giraffe.x + 10, Screen.height - s._rect_giraffe.y - 10);
        Assert.Contains("OpenURL market://details?id=com.Renlevel.Giraffe", play.output.ToString());
        // Back re-enables all four menu buttons.
        play.host.Tap(s._rect_back.x + 10, Screen.height - s._rect_back.y - 10);
        Assert.True(s.btCollect.isEnabled && s.btDiary.isEnabled && s.btShare.isEnabled && s.btAlpaca.isEnabled);
    }

    [Fact]
    public void Share_RequestsAScreenshotAndHandsTheTweetOfTheLanguageToTheActivity()
    {
        // The tweet text depends on the UI culture, so Japanese and English runs are checked
        // separately. Both hand over the captured screenshot.png.
        using (var play = new Play(culture: "ja-JP"))
        {
            play.host.Press("btShare");
            Assert.Contains("CaptureScreenshot screenshot.png", play.output.ToString());
            Assert.Contains("activity.doTweet(\"ぼくらの秘密基地 ", play.output.ToString());
        }
        using (var play = new Play())
        {
            play.host.Press("btShare");
            Assert.Contains("activity.doTweet(\"WonderTreeHouse! ", play.output.ToString());
            Assert.Contains("/screenshot.png\")", play.output.ToString());
        }
    }

    [Fact]
    public void Escape_QuitsThroughTheActivity()
    {
        using var play = new Play();
        // Escape sets the engine's quit flag and also forwards the quit to the activity.
        play.host.Key("escape");
        Assert.True(Engine.quit);
        Assert.Contains("activity.quit()", play.output.ToString());
    }

    [Fact]
    public void Camera_IsLetterboxedToTwoByThree()
    {
        // 2:3 letterbox at 1080 by 1920: the screen is too tall, so height = 1080 × 1.5 / 1920 =
        // 0.84375 and y = (1 − 0.84375) / 2 ≈ 0.0781.
        using (var play = new Play(width: 1080, height: 1920))
        {
            Assert.Equal(0.0781f, Camera.main.rect.y, 3);
            Assert.Equal(0.8438f, Camera.main.rect.height, 3);
        }
        // At 960 by 960 the screen is too wide, so width = 960 × 2/3 / 960 ≈ 0.6667 and x = (1 −
        // 0.6667) / 2 ≈ 0.1667.
        using (var play = new Play(width: 960, height: 960))
        {
            Assert.Equal(0.1667f, Camera.main.rect.x, 3);
            Assert.Equal(0.6667f, Camera.main.rect.width, 3);
        }
    }

    [Fact]
    public void Sound_PlaysNothingWhileDisabled()
    {
        // .SOUNDDISABLE=1 silences both the BGM and the button one-shots, so pressing Share leaves
        // lastOneShot null.
        using var play = new Play(".INITGAME=1 .SOUNDDISABLE=1");
        play.host.Press("btShare");
        Assert.False(play.s2m.audio.isPlaying);
        Assert.Null(play.s2m.audio.lastOneShot);
    }

    [Fact]
    public void ActivityBridge_HandsEachCallToTheActivityAndLeavesTheEmptyOnesEmpty()
    {
        using var play = new Play();
        // Twelve calls go out, but only the first nine write a line. ShowLeaderBoard, UpdateScore
        // and ShowInterstitial write nothing, so the output must equal the nine lines in order.
        WebMediator.Show(); WebMediator.Hide(); WebMediator.ShowAppC(); WebMediator.PreloadNendWeb();
        WebMediator.ShowNendWeb(); WebMediator.RemoveNendWeb(); WebMediator.ShowWeb2(); WebMediator.RemoveWeb2();
        WebMediator.SaveGallery("a.png");
        WebMediator.ShowLeaderBoard(); WebMediator.UpdateScore(3); WebMediator.ShowInterstitial();
        // The output is split on newlines with empty entries dropped, and the activity. prefix is
        // stripped before comparing.
        Assert.Equal(new[] { "dispSelfAds()", "removeSelfAds()", "showAppC()", "preloadNendWebView()", "dispNendWebView()",
                             "removeNendWebView()", "dispWebView2()", "removeWebView2()", "doSaveGallery(\"a.png\")" },
                     play.output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Replace("activity.", "")));
    }

    [Fact]
    public void GameManager_DebugModeResetsProgressLoadAllPreloadsAndTeardownUnloads()
    {
        // No using statement here: the run is disposed by hand mid-test so the teardown can be
        // checked afterwards.
        var play = new Play(".INITGAME=1 .SCENARIOLV=5 .OBJECTLV=8 .L_ATENTION5=1");
        var gm = (GameManager)Play.Obj("GameManager").GetComponent(typeof(GameManager));
        gm.Debug_Mode();
        Assert.Equal(0, GameData.LV);
        // GetInt with a default of -1 tells a key reset to 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt(".OBJECTLV", -1));
        Assert.Equal(0, PlayerPrefs.GetInt(".F_EVENT_DONE3", -1));
        Assert.Equal(0, PlayerPrefs.GetInt(".L_ATENTION5", -1));
        // After debug mode the sofa clip is unloaded, and LoadAll loads it again.
        Assert.Null(Animations.c_sofa_start[5]);
        gm.LoadAll();
        Assert.Equal("sofa_action5_start_ssa", Animations.c_sofa_start[5].name);
        // The asserts after Dispose show that teardown clears the static clips, textures and
        // sounds.
        play.Dispose();
        Assert.Null(Animations.c_sofa_start[5]);
        Assert.Null(Textures.s2_d_label[0]);
        Assert.Null(GameSounds.button);
    }
}
