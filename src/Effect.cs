/*
 * Shows and hides S2Manager's overlay art: a timed opening, sand storms, rain and storm, night,
 * and the ending texts and credit. The opening is a state machine in Update that StartOpening only
 * arms. Frame by frame it moves from INIT to WAIT1 to WAIT2 to DEL, showing ending_text[0] and
 * then [1] for OPENING_TIME each, and DEL hides the text and calls s2m.OpeningEnd. The sand storm
 * coroutines hide their overlay after SANDSTORM_TIME, and SandStorm then calls s2m.EndSandStorm.
 * InitEffect hides every overlay and cancels the opening.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 演出: the opening texts, sand storms, rain, storm and night overlays, and the ending texts.
/// </summary>
[Serializable]
public class Effect : MonoBehaviour
{
	public S2Manager s2m;
	public GameObject openingText;
	public GameObject[] sand;
	public GameObject storm;
	public GameObject nightTree;
	public GameObject nightLeafF;
	public GameObject nightLeafB;
	public GameObject endingText02;
	public GameObject endingText02Anim;
	public GameObject endingText03Anim;
	public GameObject credit;
	public bool opening;
	public int o_state;
	public float timer;
	public float OPENING_TIME = 3f;
	public float SANDSTORM_TIME = 3f;
	/// <summary>
	/// Counts one-shot storms, and each coroutine keeps its own number. On the same index, a shot
	/// at 0 s and another at 2 s leave the overlay up at 3 s, and the later shot hides it at 5 s.
	/// </summary>
	public int sandShot;

	// 開始演出
	public virtual void StartOpening()
	{
		o_state = (int)OPENING.INIT;
		opening = true;
	}

	public virtual void Update()
	{
		if(!opening)
			return;
		if(o_state == (int)OPENING.INIT)
		{
			DispText(openingText, 0);
			timer = OPENING_TIME;
			o_state = (int)OPENING.WAIT1;
		}
		else if(o_state == (int)OPENING.WAIT1)
		{
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				DispText(openingText, 1);
				timer = OPENING_TIME;
				o_state = (int)OPENING.WAIT2;
			}
		}
		else if(o_state == (int)OPENING.WAIT2)
		{
			timer -= Time.deltaTime;
			// DEL is reached on the frame after this timer runs out, so OpeningEnd comes one frame
			// later still.
			if(timer <= 0)
				o_state = (int)OPENING.DEL;
		}
		else if(o_state == (int)OPENING.DEL)
		{
			openingText.SetActiveRecursively(false);
			opening = false;
			s2m.OpeningEnd();
		}
	}

	public virtual void DispText(GameObject obj, int n)
	{
		obj.SetActiveRecursively(true);
		obj.renderer.material.mainTexture = Textures.ending_text[n];
	}

	// 砂嵐
	public virtual void SandStorm()
	{
		StartCoroutine(StartSandStorm());
	}

	public virtual IEnumerator StartSandStorm()
	{
		// The long storm uses sand[0] only and does not touch sandShot.
		sand[0].SetActiveRecursively(true);
		GameSounds.PlaySand (s2m.audio);
		yield return new WaitForSeconds(SANDSTORM_TIME);
		sand[0].SetActiveRecursively(false);
		s2m.EndSandStorm();
	}

	public virtual void SandStormOneShot(int n)
	{
		StartCoroutine(StartSandStormOneShot(n, ++sandShot));
	}

	// 一回きり: 後の一回が始まっていれば、その表示は消さない
	public virtual IEnumerator StartSandStormOneShot(int n, int shot)
	{
		sand[n].SetActiveRecursively(true);
		yield return new WaitForSeconds(SANDSTORM_TIME);
		if(shot == sandShot)
			sand[n].SetActiveRecursively(false);
	}

	public virtual void SandStormOneShotEnd()
	{
		for(int i = 0; i < sand.Length; i ++)
			sand[i].SetActiveRecursively(false);
	}

	// 雨
	public virtual void StartRain()
	{
		s2m.rainObj.SetActiveRecursively(true);
		s2m.rain.Animation = Animations.LoadRain();
		s2m.rain.AnimFrame = 0;
		s2m.rain.StartFrame = 0;
		// PlayCount 0 keeps the rain looping until DelRain pauses it.
		s2m.rain.PlayCount = 0;
		s2m.rain.AnimationFinished = null;
		s2m.rain.Play();
	}

	public virtual void DelRain()
	{
		s2m.rain.Pause();
		s2m.rainObj.SetActiveRecursively(false);
	}

	// 嵐
	public virtual void StartStorm()
	{
		StartRain();
		storm.SetActiveRecursively(true);
	}

	public virtual void StopStorm()
	{
		storm.SetActiveRecursively(false);
		DelRain();
	}

	// 夜
	public virtual void StartNight()
	{
		nightTree.SetActiveRecursively(true);
		nightTree.renderer.material.mainTexture = Textures.night_tree;
		nightLeafF.SetActiveRecursively(true);
		nightLeafF.renderer.material.mainTexture = Textures.night_leaf_f;
		nightLeafB.SetActiveRecursively(true);
		nightLeafB.renderer.material.mainTexture = Textures.night_leaf_b;
	}

	// エンディングテキスト
	public virtual void DispEndingText02(int n)
	{
		DispText(endingText02, n);
	}

	public virtual void DelEndingText02()
	{
		endingText02.SetActiveRecursively(false);
	}

	public virtual void DispEndingText02Anim(int n)
	{
		DispText(endingText02Anim, n);
		endingText02Anim.animation.Play();
	}

	public virtual void DelEndingText02Anim()
	{
		endingText02Anim.SetActiveRecursively(false);
	}

	public virtual void DispEndingText03Anim(int n)
	{
		DispText(endingText03Anim, n);
		endingText03Anim.animation.Play();
	}

	public virtual void DelEndingText03Anim()
	{
		endingText03Anim.SetActiveRecursively(false);
	}

	public virtual void DispCredit(int n)
	{
		DispText(credit, n);
	}

	public virtual void DelCredit()
	{
		credit.SetActiveRecursively(false);
	}

	// 全て元に戻す
	public virtual void InitEffect()
	{
		// Clearing opening stops the Update sequence even midway, so s2m.OpeningEnd is not called
		// for it.
		opening = false;
		openingText.SetActiveRecursively(false);
		SandStormOneShotEnd();
		StopStorm();
		nightTree.SetActiveRecursively(false);
		nightLeafF.SetActiveRecursively(false);
		nightLeafB.SetActiveRecursively(false);
		DelEndingText02();
		DelEndingText02Anim();
		DelEndingText03Anim();
		DelCredit();
	}
}
