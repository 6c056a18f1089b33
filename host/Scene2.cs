// Scene 2 as the engine would build it from the "Scenes/scene2" prefab: every object and field that the
// scripts dereference, wired. The world is 640 x 960 units around (0, 0), as the camera shows it; the
// scene's own art (art the scripts never load) is a blank texture or clip named after its object.
using UnityEngine;

/// <summary>
/// Build is the builder that Host registers under "Scenes/scene2". Object.Instantiate runs it
/// inside Engine.Build, so every behaviour added here gets its Awake only after Build returns, when
/// all the fields below are already wired.
/// </summary>
public static class Scene2
{
    static GameObject root;

    static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = (parent ?? root).transform;
        go.transform.position = new Vector3(x, y, z);
        go.activeSelf = active;
        return go;
    }

    /// <summary>
    /// The blank texture is named after the object, so Host.Show lists the object by that name
    /// until a script puts a loaded texture in its place.
    /// </summary>
    static GameObject Art(GameObject go)
    {
        go.AddComponent<Renderer>().material.mainTexture = new Texture2D { name = go.name };
        return go;
    }

    /// <summary>
    /// Without a clip the sprite's Update does nothing until a script gives it one. A given clip
    /// has the default 30 frames at 30 a second and, with PlayCount left at 0, loops about once a
    /// second.
    /// </summary>
    static SsSprite Sprite(GameObject go, string clip = null)
    {
        var sprite = go.AddComponent<SsSprite>();
        if (clip == null) return sprite;
        sprite.Animation = new SsAnimation { name = clip };
        sprite.Play();
        return sprite;
    }

    /// <summary>
    /// The box is centred on the object: event_base's 200 x 100 at (0, 40) catches x from -100 to
    /// 100 and y from -10 to 90.
    /// </summary>
    static GameObject Touch(GameObject go, float width, float height)
    {
        go.AddComponent<Collider>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// A click calls the message on every component of target that has it: btCollect reaches
    /// S2Manager on the root, and btDiary reaches DiaryMenu on the diary object.
    /// </summary>
    static UIButton Button(string name, float x, float y, GameObject parent, GameObject target, string message)
    {
        var button = Obj(name, x, y, 0, parent).AddComponent<UIButton>();
        button.target = target;
        button.functionName = message;
        return button;
    }

    public static GameObject Build()
    {
        root = new GameObject("scene2");
        var s = root.AddComponent<S2Manager>();
        // This root AudioSource is what DiaryMenu and Effect pass to GameSounds as s2m.audio, and
        // it loops whatever clip is played on it.
        root.AddComponent<AudioSource>().loop = true;

        s.objLand = Art(Obj("land", 0, -300, 100));
        s.progressObj = Art(Obj("progress", 280, -230, 40));
        s._tree = Sprite(Obj("tree", 0, 100, 90), "tree");
        s._leaf = Sprite(Obj("leaf", 0, 300, 20), "leaf");
        s._bg_f_tree = Sprite(Obj("bg_tree_front", -250, 0, 30), "bg_tree_front");
        s._bg_b_tree = Sprite(Obj("bg_tree_back", 250, 100, 95), "bg_tree_back");
        s.objBgTrShadow = Art(Obj("bg_tree_shadow", -200, -300, 80));
        s.objTrShadow = Art(Obj("tree_shadow", 0, -250, 80));
        // Inactive, so the shadow_night clip does not advance even though it was started:
        // Engine.Step updates behaviours of active objects only.
        s.objAllShadow = Obj("all_shadow", 0, -300, 80, null, false);
        s._shadow_night = Sprite(s.objAllShadow, "shadow_night");
        s.objLeafF = Art(Obj("leaf_front", 0, 400, 10));
        s.rainObj = Obj("rain", 0, 0, 5, null, false);
        s.rain = Sprite(s.rainObj);

        // The children wander over ten field cells; route holds one node per S2Manager.TARGET.
        s.field00 = new GameObject[10];
        // Cell i sits at x = -260 + 58i, and y alternates between -330 and -370. So cell 0 is at
        // (-260, -330), cell 3 at (-86, -370) and cell 9 at (262, -370).
        for (int i = 0; i < 10; i++) s.field00[i] = Obj("field00_" + i, -260 + 58 * i, -330 - 40 * (i % 2), 50);
        // Row i holds the x, y of the node for TARGET value i; the eleven rows fill the eleven
        // route slots.
        float[,] node = { { 0, -320 }, { 0, 40 }, { 90, 60 }, { -150, 20 }, { -150, -220 }, { 150, -210 }, { -60, -250 }, { -200, -260 }, { 230, -90 }, { 300, -330 }, { 360, -330 } };
        s.route = new GameObject[11];
        for (int i = 0; i < 11; i++) s.route[i] = Obj("route_" + (S2Manager.TARGET)i, node[i, 0], node[i, 1], 50);
        s.child = new Child[5];
        for (int i = 0; i < 5; i++)
        {
            var go = Obj("child" + i, 0, 0, 50);
            s.child[i] = go.AddComponent<Child>();
            s.child[i]._child = Sprite(go);
            s.child[i].s2m = s;
        }
        // childPos[i] = i, and field00Chk[i] = i for cells 0 to 4 with -1 in cells 5 to 9, so each
        // array starts as the inverse of the other.
        s.childPos = new[] { 0, 1, 2, 3, 4 };
        s.field00Chk = new[] { 0, 1, 2, 3, 4, -1, -1, -1, -1, -1 };
        s.start_id = new int[5];
        s.current_id = new int[5];
        s.route_index = new int[5];
        s.target_id = new[] { -1, -1, -1, -1, -1 };
        s.eventlax = new[] { -1, -1, -1, -1, -1 };
        s.target_num = new int[11];
        s.target_num[(int)S2Manager.TARGET.FIELD] = GameData.CHILDMAX;

        // Each event object is an EventObj tagged with its OBJID, at depth 60 unless given, with a
        // clipless sprite and a link back to S2Manager.
        EventObj Place(string name, Animations.OBJID id, float x, float y, float z = 60)
        {
            var obj = Obj(name, x, y, z).AddComponent<EventObj>();
            obj.ObjId = (int)id;
            obj._eventObj = Sprite(obj.gameObject);
            obj.s2m = s;
            return obj;
        }
        s.@base = Place("base", Animations.OBJID.BASE, 0, 40);
        s.roof = Place("roof", Animations.OBJID.BASE_ROOF, 0, 140);
        s.base_shadow = Place("base_shadow", Animations.OBJID.BASE_SHADOW, 0, -120, 70);
        s.bath = Place("bath", Animations.OBJID.BATH, 150, -200);
        s.box = Place("box", Animations.OBJID.BOX, 0, 50);
        s.fence = Place("fence", Animations.OBJID.FENCE, 0, -400);
        s.glass = Place("glass", Animations.OBJID.GLASS, 90, 110);
        s.ladder = Place("ladder", Animations.OBJID.LADDER, -150, -100);
        s.sofa = Place("sofa", Animations.OBJID.SOFA, -200, -250);
        s.swing = Place("swing", Animations.OBJID.SWING, 230, -60);
        s.table = Place("table", Animations.OBJID.TABLE, -60, -250);
        // Where a touch sends children to play, as S2Manager.OnTouch names them.
        Touch(Obj("event_base", 0, 40, 0, s.@base.gameObject), 200, 100);
        // At depth -1 the glass area wins where it overlaps event_base at depth 0. A touch at (80,
        // 85) lies in both boxes, and Raycast, ordering by z, returns the glass.
        Touch(Obj("event_glass", 90, 110, -1, s.glass.gameObject), 60, 60);
        Touch(Obj("event_bath", 150, -200, 0, s.bath.gameObject), 100, 70);
        Touch(Obj("event_sofa", -200, -250, 0, s.sofa.gameObject), 110, 70);
        Touch(Obj("event_swing", 230, -60, 0, s.swing.gameObject), 80, 140);

        // The forced-event marker, moved to forceEventPos[.F_EVENT_ID]: ladder, base, base, swing, bath, ending.
        s.forceEvent = Touch(Obj("force_event", 0, 0, -10), 90, 90);
        s.event1 = Art(Obj("event_notice", 0, 330, -10));
        s.event1.AddComponent<Animation>().AddClip("event_notice", 1f);
        s.event2 = Art(Obj("event_shade", 0, 0, 15));
        float[,] marker = { { -150, -100 }, { 0, 60 }, { -40, 60 }, { 230, -40 }, { 150, -190 }, { 0, 250 } };
        s.forceEventPos = new GameObject[6];
        for (int i = 0; i < 6; i++) s.forceEventPos[i] = Obj("force_event_pos" + i, marker[i, 0], marker[i, 1], -10);
        s.lax_event1 = Art(Obj("lax_event1", 0, 110, -5));
        s.lax_event2 = Art(Obj("lax_event2", 230, 30, -5));
        s.lax_event3 = Art(Obj("lax_event3", 150, -140, -5));
        s.lax_event4 = Art(Obj("lax_event4", -200, -190, -5));
        s.lax_event5 = Art(Obj("lax_event5", 90, 160, -5));

        var ghost = Obj("ghost", -300, 300, 55);
        s.ghost = ghost.AddComponent<Ghost>();
        s.ghost._ghost = Sprite(ghost);
        s.ghost.s2m = s;
        var g = s.ghost;
        g.gAnc1 = Obj("gAnc1", -300, 300, 55); g.gAnc2 = Obj("gAnc2", 280, -150, 55); g.gAnc3 = Obj("gAnc3", 250, 300, 55);
        g.gAnc4 = Obj("gAnc4", 50, 200, 55); g.gAnc5 = Obj("gAnc5", -200, -240, 55); g.gAnc6 = Obj("gAnc6", 0, 60, 55);
        g.gAnc7 = Obj("gAnc7", -250, -300, 55);

        // Inactive, so neither the worker nor its Animation updates. When a two-second clip ends,
        // the Animation stops and sends its message to the worker's components: WorkerLeft leads
        // to WorkerDoStack, and WorkerRight to WorkerToLeft.
        var worker = Obj("worker", 300, -300, 45, null, false);
        s.worker = worker.AddComponent<Worker>();
        s.worker._worker = Sprite(worker);
        var walk = worker.AddComponent<Animation>();
        walk.AddClip("WorkerLeft", 2f, "WorkerDoStack");
        walk.AddClip("WorkerRight", 2f, "WorkerToLeft");

        // The menu: NGUI buttons with the messages they send, the gauge digits and the slider.
        s.mainMenu = Obj("menu", 0, -440, -20);
        // The diary sits outside the menu, so hiding the menu leaves it active. btDiary targets
        // this object, and the DiaryMenu added later is found when the click sends its message.
        var diary = Obj("diary", 0, 0, -30);
        s.btCollect = Button("btCollect", 220, -440, s.mainMenu, root, "OnBtCollect");
        s._btCollect = Sprite(s.btCollect.gameObject);
        s.btShare = Button("btShare", -240, -440, s.mainMenu, root, "OnBtShare");
        s.BtShare = s.btShare.gameObject.AddComponent<UISprite>();
        s.BtShare.spriteName = "bt_tweet";
        s.btAlpaca = Button("btAlpaca", -120, -440, s.mainMenu, root, "OnBtSound");
        s.BtSound = s.btAlpaca.gameObject.AddComponent<UISprite>();
        s.BtSound.spriteName = "bt_alpaca";
        s.btDiary = Button("btDiary", 0, -440, s.mainMenu, diary, "OnBtDiary");
        s.BtDiary = s.btDiary.gameObject.AddComponent<UISprite>();
        s.BtDiary.spriteName = "bt_diary";
        s.gauge_num = new UISprite[3];
        for (int i = 0; i < 3; i++) s.gauge_num[i] = Obj("gauge_num" + i, 200 + 30 * i, -380, 0, s.mainMenu).AddComponent<UISprite>();
        s.collect_bar = Obj("collect_bar", 220, -400, 0, s.mainMenu).AddComponent<UISlider>();

        s.diary = diary.AddComponent<DiaryMenu>();
        s.diary.s2m = s;
        var d = s.diary;
        // The panel starts inactive, so GameObject.Find, and with it Host.Press, cannot reach
        // btNext, btPrev or btClose until DiaryMenu.Open activates it.
        d.panel = Obj("diary_panel", 0, 0, -30, diary, false);
        d.label = Art(Obj("diary_label", 0, 350, -31, d.panel));
        d.page = Art(Obj("diary_page", 0, 100, -31, d.panel));
        d.eventLabel = Art(Obj("diary_event_label", 0, -150, -31, d.panel));
        d.eventPage = Art(Obj("diary_event_page", 0, -250, -31, d.panel));
        d._next = Sprite(Button("btNext", 250, -400, d.panel, diary, "OnBtNext").gameObject);
        d._prev = Sprite(Button("btPrev", -250, -400, d.panel, diary, "OnBtPrev").gameObject);
        Button("btClose", 250, 400, d.panel, diary, "OnBtClose");

        s.effect = Obj("effect", 0, 0, -40).AddComponent<Effect>();
        var e = s.effect;
        e.s2m = s;
        e.openingText = Art(Obj("opening_text", 0, 0, -41, e.gameObject, false));
        e.sand = new[] { Art(Obj("sand0", 0, 0, -42, e.gameObject, false)), Art(Obj("sand1", 0, 0, -42, e.gameObject, false)) };
        e.storm = Art(Obj("storm", 0, 0, -2, e.gameObject, false));
        // Each night overlay sits one unit in front of the day art it covers: tree at 90 under
        // night_tree at 89, leaf_front at 10 under 9, and leaf at 20 under night_leaf_back at 19.
        e.nightTree = Art(Obj("night_tree", 0, 100, 89, e.gameObject, false));
        e.nightLeafF = Art(Obj("night_leaf_front", 0, 400, 9, e.gameObject, false));
        e.nightLeafB = Art(Obj("night_leaf_back", 0, 300, 19, e.gameObject, false));
        e.endingText02 = Art(Obj("ending_text02", 0, 200, -41, e.gameObject, false));
        e.endingText02Anim = Art(Obj("ending_text02_anim", 0, 200, -41, e.gameObject, false));
        // The one-second fade_in clip has no end message, so it repeats while the text shows;
        // Animation.Play() with no name plays this first clip.
        e.endingText02Anim.AddComponent<Animation>().AddClip("fade_in", 1f);
        e.endingText03Anim = Art(Obj("ending_text03_anim", 0, -200, -41, e.gameObject, false));
        e.endingText03Anim.AddComponent<Animation>().AddClip("fade_in", 1f);
        e.credit = Art(Obj("credit", 0, 0, -41, e.gameObject, false));

        s.endingLylic = Obj("ending_lylic", 0, -350, -41).AddComponent<EndingLylic>();
        s.endingLylic.lylic = Art(Obj("lylic", 0, -350, -41, s.endingLylic.gameObject, false));
        s.objEnding = Obj("ending", 0, 0, -35);
        s.ending = Sprite(s.objEnding, "endrole_scene1");
        s.endwall = Art(Obj("endwall", 0, 0, -3));
        s.endwall.AddComponent<Animation>().AddClip("endwall", 3f);
        s.objParticle = Obj("particle", 0, 0, -4);
        s.endparticle = s.objParticle.AddComponent<ParticleSystem>();
        return root;
    }
}
