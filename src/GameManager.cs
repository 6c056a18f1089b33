/*
 * Sets up the game at startup and owns the single live scene object. Start picks Japanese or
 * English from the system language, initialises sounds and WebMediator, and reads the saved
 * scenario and object levels into GameData. It then marks five event flags as done and saves them.
 * Finally it loads the scene2 textures and animations and instantiates the scene prefab. Every
 * scene change and OnDestroy pass through initScene, which stops and destroys the current scene
 * before its assets are unloaded.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Holds the numeric scene state used to build the prefab path; Start soon replaces this
    /// initial value through createScene.
    /// </summary>
    public int gm_state = (int)GM_STATE.SCENE1;
    public GameObject gm_scene;

    public virtual void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Japanese)
            GameData.SYSTEMLANG = GameData.LANG_JP;
        else
            GameData.SYSTEMLANG = GameData.LANG_EN;

        GameSounds.initSe();
        WebMediator.Install();
        
        // When the key has never been saved, the level falls back to the minimum rather than zero.
        GameData.LV = PlayerPrefs.GetInt(".SCENARIOLV", GameData.LVMIN);
        GameData.OBJLV = PlayerPrefs.GetInt(".OBJECTLV", GameData.OBJLVMIN);
        //アテンション確認済み（本編）
        PlayerPrefs.SetInt(".F_EVENT_DONE0", 1);
        PlayerPrefs.SetInt(".F_EVENT_DONE3", 1);
        PlayerPrefs.SetInt(".F_EVENT_DONE5", 1);
        PlayerPrefs.SetInt(".F_EVENT_DONE8", 1);
        PlayerPrefs.SetInt(".F_EVENT_DONE9", 1);
        // Save flushes the five flags to disk at once, so they hold even if the app is killed
        // before a normal quit.
        PlayerPrefs.Save();
        
        // Runs last, so the scene is built only after GameData holds the loaded levels.
        loadScene2();
    }

    /// <summary>
    /// Resets saved progress to level 0, both in PlayerPrefs and in GameData, and clears the event
    /// and one-time notice flags.
    /// </summary>
    public virtual void Debug_Mode()
    {      
        PlayerPrefs.SetInt(".SCENARIOLV", 0);
        PlayerPrefs.SetInt(".OBJECTLV", 0);
        GameData.LV = 0;
        GameData.OBJLV = 0;

        PlayerPrefs.SetInt(".F_EVENT_ID", 0);
        // Clears flags .F_EVENT_DONE0 up to .F_EVENT_DONE(LVMAX-1), which includes the five flags
        // Start sets.
        for (int i = 0; i < GameData.LVMAX; i++)
            PlayerPrefs.SetInt(".F_EVENT_DONE" + i, 0);
        //システム確認(1回だけ閲覧するアテンション等)
        PlayerPrefs.SetInt(".L_ATENTION5", 0);
        PlayerPrefs.SetInt(".L_ATENTION6", 0);
        PlayerPrefs.SetInt(".L_ATENTION7_1", 0);
        PlayerPrefs.SetInt(".L_ATENTION7_2", 0);
        PlayerPrefs.SetInt(".L_ATENTION8", 0);
        PlayerPrefs.SetInt(".INITGAME", 0);
        PlayerPrefs.SetInt(".PLAYEND", 0);
    }

    public virtual void LoadAll()
    {
        SsAnimation anime = null;
        //揺れる家具にアニメ差し替え後
        for (int i = 1; i < GameData.CHILDMAX+1; i++)
        {
            anime = Animations.LoadActionSwing(i);
            anime = Animations.LoadActionSwingStart(i);
        }
        //びっくり箱にアニメ差し替え後
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            anime = Animations.LoadActionBox(i);
            anime = Animations.LoadActionBoxStart(i);
        }
        //大きすぎるガラス製品にアニメ差し替え
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            anime = Animations.LoadActionGlass(i);
            anime = Animations.LoadActionGlassStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            anime = Animations.LoadActionBath(i);
            anime = Animations.LoadActionBathStart(i);
        }
        for (int i = 1; i < GameData.CHILDMAX + 1; i++)
        {
            anime = Animations.LoadActionSofa(i);
            anime = Animations.LoadActionSofaStart(i);
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp("escape"))
        {
            onEscape();
        }
    }

    public virtual void OnDestroy()
    {
        GameSounds.destroyButtonSe();
        // Tearing the scene down first leaves its assets unreferenced, so UnloadUnusedAssets can
        // free them.
        initScene();
        Resources.UnloadUnusedAssets();
    }

    public virtual void loadScene2()
    {
        Textures.LoadScene2();
        Animations.LoadScene2();
        createScene((int)GM_STATE.SCENE2);
    }

    public virtual void initScene()
    {
        // On the first call gm_scene is null, so nothing is destroyed or unloaded.
        if (gm_scene != null)
        {
            ((GameScene)gm_scene.GetComponent(typeof(GameScene))).running = false;
            // Destroy completes only after the current frame, so running is cleared first to tell
            // the scene to stop in the meantime.
            GameObject.Destroy(gm_scene);
            // Always unloads the scene2 assets, whatever gm_state is.
            UnLoadResource();
        }
        gm_scene = null;
    }

    public virtual void createScene(int state)
    {
        initScene();
        gm_state = state;
        // A state value N loads the prefab Resources/Scenes/sceneN. The prefab must carry a
        // GameScene component, which is then marked running.
        gm_scene = (GameObject)GameObject.Instantiate(Resources.Load("Scenes/scene" + gm_state));
        ((GameScene)gm_scene.GetComponent(typeof(GameScene))).running = true;
    }

    public virtual void onEscape()
    {
        // Any escape key release quits through WebMediator.
        WebMediator.Quit();

    }

    public virtual void LoadResource()
    {

    }

    public virtual void UnLoadResource()
    {
        Textures.UnLoadScene2();
        Animations.UnloadScene2();
    }

    public virtual void Main() { }
}
