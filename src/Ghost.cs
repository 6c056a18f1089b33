/*
 * Moves and animates one ghost sprite between seven anchor objects. In state 1, Update walks it
 * toward targetPos. On arrival it switches to a standing animation and starts a random timer. When
 * that timer expires, StartAction draws a pattern that teleports it, walks it or idles it.
 * StartRun instead picks a fixed anchor and animation from GameData.OBJLV, or hides the ghost.
 * StopGhostAll2 reports the end of its single play back to S2Manager.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Ghost : MonoBehaviour
{
    /// <summary>
    /// Required by EndAnim2Notice and EndAnim3Notice, which start coroutines on it.
    /// </summary>
    public S2Manager s2m;

    /// <summary>
    /// Anchors supply positions only; gAnc1 is also where StopRun parks the hidden ghost.
    /// </summary>
    public GameObject gAnc1;
    public GameObject gAnc2;
    public GameObject gAnc3;
    public GameObject gAnc4;
    public GameObject gAnc5;
    public GameObject gAnc6;
    public GameObject gAnc7;

    // 0   : 何もしていない
    // 1   : アンカー間を移動中
    // 2   : アニメ表示中
    public int g_state = 0;
    public Vector3 targetPos;
    /// <summary>
    /// Units per second while walking; MoveGhost sets it to 100.
    /// </summary>
    public float speed = 0f;
    public SsSprite _ghost;
    /// <summary>
    /// A value above zero counts down each frame, and crossing zero triggers StartAction; zero
    /// means no action is pending.
    /// </summary>
    public float timer = 0f;
    /// <summary>
    /// The last pattern drawn; a 4 forces the next pattern to be 5.
    /// </summary>
    public int myPtn;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (g_state == 1)
        {
            // MoveTowards never overshoots, so the exact equality check succeeds on arrival. At
            // speed 100 and deltaTime 0.02 the ghost moves 2 units a frame, so it covers 50 units
            // in 25 frames.
            transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * speed);
            if (transform.position == targetPos)
            {
                // Both branches set state 2, which ends movement; the following pause lasts 1 to 8
                // seconds.
                if (myPtn == 6)
                    StopTreeGhost();
                else
                    StopTreeGhost();
                StartTimer(1);
            }
        }
        // The countdown runs in every state. For example, a timer of 0.01 with deltaTime 0.02
        // becomes -0.01 and fires StartAction in the same frame.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
                StartAction();
        }
    }

    //雨の窓のオバケに差し替え
    public virtual void StopRainGhost()
    {
        // Every Stop method uses the same sequence. State 2 halts movement, the animation is
        // swapped and rewound to frame 0 before Play, and clearing AnimationFinished drops any
        // callback left by StopGhostAll2.
        g_state = 2;
        _ghost.Animation = Animations.c_rain;
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    //木のオバケに差し替え
    public virtual void StopTreeGhost()
    {
        g_state = 2;
        _ghost.Animation = Animations.r_stop;
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    //ソファのオバケに差し替え
    public virtual void StopSofaGhost()
    {
        g_state = 2;
        _ghost.Animation = Animations.r_sofa;
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopBabyPear()
    {
        // The x and y scale are forced to 1 while z is kept, and the animation is loaded at call
        // time rather than taken from a cached field.
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostPear();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopBabyBaby()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostBaby();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopGhostCar()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostCar();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopGhostCar2()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostCar2();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopGhostCarAndBaby()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostCarBaby();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopGhostAll()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostAll();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StopGhostAll2()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostAll2();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        // Plays once, and finishing that play calls EndAnim2Notice; the lambda ignores its sprite
        // argument.
        _ghost.PlayCount = 1;
        _ghost.AnimationFinished = sprite => EndAnim2Notice();
        _ghost.Play();
    }

    public virtual void StopGhostAll3()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
        g_state = 2;
        _ghost.Animation = Animations.LoadGhostAll3();
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        // Plays once with no finish callback.
        _ghost.PlayCount = 1;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void EndAnim2Notice()
    {
        // The coroutine runs on s2m, so it belongs to the manager rather than to this ghost.
        s2m.StartCoroutine_Auto(s2m.EndAnim2());
    }

    public virtual void EndAnim3Notice()
    {
        s2m.StartCoroutine_Auto(s2m.EndAnim3());
    }

    public virtual void MoveGhost()
    {
        // State 1 enables the walking in Update.
        g_state = 1;
        speed = 100f;
        // A target with a larger x selects r_walk_left; an equal or smaller x selects
        // r_walk_right.
        if (targetPos.x > transform.position.x)
            _ghost.Animation = Animations.r_walk_left;
        else
            _ghost.Animation = Animations.r_walk_right;
        _ghost.AnimFrame = 0;
        _ghost.StartFrame = 0;
        _ghost.PlayCount = 0;
        _ghost.AnimationFinished = null;
        _ghost.Play();
    }

    public virtual void StartTimer(float min)
    {
        // Uses the float overload, whose result includes both ends. A min of 1 gives 1 to 8
        // seconds, and a min of 5 gives 5 to 8.
        timer = UnityEngine.Random.Range(min, 8);
    }

    public virtual void StartAction()
    {
        if (myPtn == 4)
            myPtn = 5;
        else
            myPtn = UnityEngine.Random.Range(0, 10);
        // Patterns 0 and 1 teleport and idle for 5 to 8 seconds. The rest walk, and Update sets a
        // 1 to 8 second timer when the ghost arrives.
        if (myPtn == 0)
        {
            //ソファでソファ
            transform.position = gAnc6.transform.position;
            StopTreeGhost();
            StartTimer(5);
        }
        else if (myPtn == 1)
        {
            //下でソファ
            transform.position = gAnc7.transform.position;
            StopTreeGhost();
            StartTimer(5);
        }
        else if (myPtn == 2)
        {
            //上左から
            transform.position = gAnc1.transform.position;
            targetPos = gAnc2.transform.position;
            MoveGhost();
        }
        else if (myPtn == 3)
        {
            //下右から
            transform.position = gAnc2.transform.position;
            targetPos = gAnc1.transform.position;
            MoveGhost();
        }
        else if (myPtn == 4)
        {
            //上右から
            transform.position = gAnc3.transform.position;
            targetPos = gAnc4.transform.position;
            MoveGhost();
        }
        else if (myPtn == 5)
        {
            //上右に戻る
            targetPos = gAnc3.transform.position;
            MoveGhost();
        }

        else if (myPtn == 6)
        {
            //下右からソファ
            transform.position = gAnc2.transform.position;
            targetPos = gAnc7.transform.position;
            MoveGhost();
        }


        else if (myPtn == 7)
        {
            //ソファから下右
            transform.position = gAnc7.transform.position;
            targetPos = gAnc2.transform.position;
            MoveGhost();
        }


        else if (myPtn == 8)
        {
            //左上から上右
            transform.position = gAnc1.transform.position;
            targetPos = gAnc3.transform.position;
            MoveGhost();
        }
        else if (myPtn == 9)
        {
            //上右から上左
            transform.position = gAnc3.transform.position;
            targetPos = gAnc1.transform.position;
            MoveGhost();
        }
    }

    public virtual void StartRun()
    {
        // Clearing the timer stops a pending StartAction from overriding the placement below.
        timer = 0;
        // Below 6 the ghost is left as it is. Levels 6 to 9 and above 18 activate it and then hide
        // it again through StopRun; for example, OBJLV 7 parks it at gAnc1 inactive.
        if (GameData.OBJLV >= 6)
        {
            gameObject.SetActiveRecursively(true);
            // Each level puts the ghost in state 2 with no timer, so no random actions begin from
            // here.
            if (GameData.OBJLV == 10 || GameData.OBJLV == 11)
            {
                transform.position = gAnc7.transform.position;
                StopTreeGhost();
            }
            else if (GameData.OBJLV == 12)
            {
                transform.position = gAnc6.transform.position;
                StopTreeGhost();
            }
            else if (GameData.OBJLV == 13)
            {
                transform.position = gAnc5.transform.position;
                StopSofaGhost();
            }
            else if (GameData.OBJLV == 14)
            {
                transform.position = gAnc4.transform.position;
                StopBabyPear();
            }
            else if (GameData.OBJLV == 15)
            {
                transform.position = gAnc4.transform.position;
                StopBabyBaby();
            }
            else if (GameData.OBJLV == 16)
            {
                transform.position = gAnc3.transform.position;
                StopGhostCar();
            }
            else if (GameData.OBJLV == 17)
            {
                transform.position = gAnc3.transform.position;
                StopGhostCarAndBaby();
            }
            else if (GameData.OBJLV == 18)
            {
                transform.position = gAnc2.transform.position;
                StopGhostCar2();
            }
            else
            {
                StopRun();
            }
        }
    }

    public virtual void StartAll()
    {
        // Only StartAll activates and positions the ghost; StartAll2 and StartAll3 just swap the
        // animation and so expect it to be active already.
        gameObject.SetActiveRecursively(true);
        transform.position = gAnc2.transform.position;
        StopGhostAll();
    }

    public virtual void StartAll2()
    {
        StopGhostAll2();
    }

    public virtual void StartAll3()
    {
        StopGhostAll3();
    }

    public virtual void StopRun()
    {
        // The timer is not reset, but Update does not run while the object is inactive, so any
        // remaining countdown resumes on reactivation.
        g_state = 0;
        transform.position = gAnc1.transform.position;
        gameObject.SetActiveRecursively(false);
    }

    public virtual void Inactive()
    {
        // Pauses the sprite before hiding it, and Active resumes it; g_state and timer are kept
        // across the pair.
        _ghost.Pause();
        gameObject.SetActiveRecursively(false);
    }

    public virtual void Active()
    {
        gameObject.SetActiveRecursively(true);
        _ghost.Play();
    }

    public virtual void Main() { }
}
