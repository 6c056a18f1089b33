// Stand-in for the SpriteStudio plug-in (SsSprite, SsAnimation, SsAssetDatabase): a clip is blank, 30
// frames at 30 a second unless its placeholder gives its last frame, and a sprite plays it frame by frame.
using UnityEngine;

public class SsAnimation : Object
{
    public int EndFrame = 29;
    public int FPS = 30;
}

public class SsAssetDatabase : Object { }

public class SsSprite : MonoBehaviour
{
    public delegate void AnimationCallback(SsSprite sprite);

    SsAnimation _animation;
    public float AnimFrame;
    public float StartFrame;
    public float EndFrame;
    // 0 loops; otherwise the sprite stops after that many plays and calls AnimationFinished.
    public int PlayCount;
    public bool hFlip;
    public AnimationCallback AnimationFinished;
    public bool playing;
    int plays;

    // Setting a clip resets EndFrame to its last frame.
    public SsAnimation Animation
    {
        get => _animation;
        set { _animation = value; EndFrame = value != null ? value.EndFrame : 0; }
    }

    public void Play() { playing = true; plays = 0; }
    public void Pause() { playing = false; }

    public virtual void Update()
    {
        if (!playing || _animation == null) return;
        AnimFrame += _animation.FPS * Time.deltaTime;
        if (AnimFrame <= EndFrame) return;
        if (PlayCount > 0 && ++plays >= PlayCount)
        {
            AnimFrame = EndFrame;
            playing = false;
            AnimationFinished?.Invoke(this);
        }
        else
            AnimFrame = StartFrame;
    }
}
