/*
 * Bridges Unity C# to the running Android activity: each bridge method gets the current activity
 * through UnityPlayer and calls one Java method on it by name, passing along any string arguments.
 * Install creates one persistent WebMediator component that survives scene loads. The other
 * methods are static and never read that instance, so they do not depend on Install having run.
 */
using System;
using UnityEngine;

[Serializable]
public class WebMediator : MonoBehaviour {

    [NonSerialized]
    private static WebMediator instance;

    public static void Install() {

        // The null check turns repeated Install calls into no-ops, so only one WebMediator
        // GameObject exists and InstallPlatform runs just once.
        if (instance == null) {
            var gameObject = new GameObject("WebMediator");
            // DontDestroyOnLoad keeps this GameObject, and the component added to it, alive across
            // scene changes.
            DontDestroyOnLoad(gameObject);
            instance = gameObject.AddComponent<WebMediator>();
            InstallPlatform();
        }
    }
    
    public static void Show() {
        ShowAdSelf();
    }
    public static void Hide() {
        RemoveAdSelf();
    }

    
    private static void InstallPlatform() {
    }

    private static void ShowAdSelf ()
    {
        // The bridge methods below all repeat this pattern. They read UnityPlayer's static
        // currentActivity, call one Java method on it, and then dispose both JNI wrappers to
        // release their references. Call looks up the Java method by name and argument types at
        // run time, so a mismatch surfaces only when the call runs.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("dispSelfAds");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    private static void RemoveAdSelf ()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("removeSelfAds");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    public static void ShowLeaderBoard () {
    }
    
    public static void UpdateScore(int score) {
    }

    public static void ShowAppC ()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("showAppC");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    public static void PreloadNendWeb ()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("preloadNendWebView");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    public static void ShowNendWeb() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("dispNendWebView");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }
    public static void RemoveNendWeb() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("removeNendWebView");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }
    /// <summary>
    /// Both strings are passed to doTweet as two arguments in this order, so the Java method must
    /// accept two string parameters.
    /// </summary>
    public static void DoTweet(string tweet, string path) {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("doTweet",tweet,path);
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    public static void Quit ()
    {
        // The quit request goes to the activity's own quit method rather than to Application.Quit,
        // so the Java side decides what quitting does.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("quit");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }
    public static void ShowWeb2() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("dispWebView2");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }
    public static void RemoveWeb2() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("removeWebView2");
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    /// <summary>
    /// The path string is passed unchanged to the activity's doSaveGallery method.
    /// </summary>
    public static void SaveGallery(string path) {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call ("doSaveGallery",path);
        obj_Activity.Dispose ();
        jc.Dispose ();
    }

    public static void ShowInterstitial(){
    }

}
