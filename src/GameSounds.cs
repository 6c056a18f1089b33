/*
 * Plays game audio through AudioSources supplied by the caller, keeping clips in static fields
 * that every caller shares. Long and looping tracks are loaded from Resources on first request,
 * while the short effects are loaded together by initSe and played with PlayOneShot, so initSe has
 * to run before any effect player is used. Every player reads the .SOUNDDISABLE preference first,
 * and any nonzero value silences it. The long-track players stop the source and hand the clip to
 * Play, which checks the preference and the clip again.
 */
using UnityEngine;

[System.Serializable]
public class GameSounds : MonoBehaviour
{
    [System.NonSerialized]
    public static int BUTTONMAX = 5;
    [System.NonSerialized]
    public static AudioClip button = null;
    [System.NonSerialized]
    public static AudioClip bgm = null;
    [System.NonSerialized]
    public static AudioClip rain = null;
    [System.NonSerialized]
    public static AudioClip normalrain = null;
    [System.NonSerialized]
    public static AudioClip sandLong = null;
    [System.NonSerialized]
    public static AudioClip qwake = null;
    [System.NonSerialized]
    public static AudioClip crush = null;
    [System.NonSerialized]
    public static AudioClip ending_bgm = null;
    [System.NonSerialized]
    public static AudioClip sand = null;
    [System.NonSerialized]
    public static AudioClip page = null;
    [System.NonSerialized]
    public static AudioClip fix = null;
    [System.NonSerialized]
    public static AudioClip tv = null;

    /// <summary>
    /// Does nothing while sound is muted or when the clip is null; a playing source is stopped
    /// before its clip is replaced.
    /// </summary>
    public static void Play(AudioSource a, AudioClip clip)
    {
        // The mute setting is read on every call, so changing the preference takes effect on the
        // next play without reloading anything.
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0 && clip != null)
        {
            if (a.isPlaying)
            {
                a.Stop();
                a.clip = clip;
            }
            else
            {
                a.clip = clip;
            }
            a.Play();
        }
    }

    public static void PlayBGM(AudioSource a)
    {
        // Each looping clip is loaded lazily on first use and kept in a static field for later
        // calls.
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            // If Resources.Load finds no asset, the field stays null, Play then skips it, and the
            // load is tried again on the next call.
            if (bgm == null)
                bgm = (AudioClip)Resources.Load("Sounds/bgm1");
            // The source is stopped even when the clip failed to load, so a missing asset still
            // silences the previous track.
            a.Stop();
            Play(a, bgm);
        }
    }

    public static void PlayRain(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (rain == null)
                rain = (AudioClip)Resources.Load("Sounds/rain");
            a.Stop();
            Play(a, rain);
        }
    }

    public static void PlayNormalRain(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (normalrain == null)
                normalrain = (AudioClip)Resources.Load("Sounds/normalrain");
            a.Stop();
            Play(a, normalrain);
        }
    }

    public static void PlayQwake(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (qwake == null)
                qwake = (AudioClip)Resources.Load("Sounds/qwake");
            a.Stop();
            Play(a, qwake);
        }
    }

    public static void PlayCrush(AudioSource a)
    {
        // Loop is turned off even when muted, so the source's loop setting changes whether or not
        // anything plays.
        a.loop = false;
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (crush == null)
                crush = (AudioClip)Resources.Load("Sounds/crash");
            a.Stop();
            Play(a, crush);
        }
    }

    public static void PlaySandLong(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (sandLong == null)
                sandLong = (AudioClip)Resources.Load("Sounds/sand_l");
            a.Stop();
            Play(a, sandLong);
        }
    }

    public static void PlayEndingBgm(AudioSource a)
    {
        // As in PlayCrush, looping is switched off before the mute check; the other long-track
        // players leave the source's loop flag as the caller set it.
        a.loop = false;
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
        {
            if (ending_bgm == null)
                ending_bgm = (AudioClip)Resources.Load("Sounds/ending_bgm");
            a.Stop();
            Play(a, ending_bgm);
        }
    }

    public static void PlayStop(AudioSource a)
    {
        // Stopping ignores the mute setting, so a source started before sound was disabled can
        // still be silenced.
        a.Stop();
    }

    // 最初に読み込んでおき、SEで使用するもの
    public static void initSe()
    {
        // Unlike the long tracks, these clips are loaded on every call with no null check,
        // replacing whatever the fields already held.
        page = (AudioClip)Resources.Load("Sounds/page");
        fix = (AudioClip)Resources.Load("Sounds/fix");
        button = (AudioClip)Resources.Load("Sounds/tap");
        sand = (AudioClip)Resources.Load("Sounds/sand_s");
        tv = (AudioClip)Resources.Load("Sounds/tv");
    }

    public static void destroyButtonSe()
    {
        // Only the tap clip is released; the page, fix, sand and tv clips keep their references.
        button = null;
    }

    /// <summary>
    /// Plays over whatever the source already has, at 0.8 volume; the button clip is null after
    /// destroyButtonSe until initSe runs again.
    /// </summary>
    public static void PlayBt(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
            a.PlayOneShot(button, 0.8f);
    }

    public static void PlayPage(AudioSource a)
    {
        // Like PlayBt, this plays alongside the source's current clip; the 0.8 scales the source's
        // own volume, so a source at 0.5 plays the page sound at 0.4.
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
            a.PlayOneShot(page, 0.8f);
    }

    public static void PlayFix(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
            a.PlayOneShot(fix, 0.8f);
    }

    public static void PlaySand(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
            a.PlayOneShot(sand, 0.8f);
    }

    public static void PlayTv(AudioSource a)
    {
        if (PlayerPrefs.GetInt(".SOUNDDISABLE", 0) == 0)
            a.PlayOneShot(tv, 0.8f);
    }

    public virtual void Main() { }
}
