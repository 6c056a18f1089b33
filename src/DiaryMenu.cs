using System;
using UnityEngine;

/// <summary>
/// 日記: one page per scenario level, opened at GameData.LV and turned with the next/prev buttons.
/// Closing a diary opened by DispDiary hands back to s2m.DiaryEndNotice.
/// </summary>
[Serializable]
public class DiaryMenu : MonoBehaviour
{
	public S2Manager s2m;
	public GameObject panel;
	public GameObject label;
	public GameObject page;
	public GameObject eventLabel;
	public GameObject eventPage;
	public SsSprite _next;
	public SsSprite _prev;
	public int pageNo;
	public bool notice;

	// メニューの日記ボタン
	public virtual void OnBtDiary()
	{
		GameSounds.PlayBt (s2m.audio);
		notice = false;
		Open();
	}

	// 制作・イベントの後の日記
	public virtual void DispDiary(int type)
	{
		notice = true;
		Open();
	}

	public virtual void Open()
	{
		panel.SetActiveRecursively(true);
		DispPage(GameData.LV);
	}

	public virtual void OnBtNext()
	{
		if(pageNo >= GameData.LVMAX - 1)
			return;
		GameSounds.PlayPage (s2m.audio);
		PlayTurn(_next, Animations.d_next);
		DispPage(pageNo + 1);
	}

	public virtual void OnBtPrev()
	{
		if(pageNo <= 0)
			return;
		GameSounds.PlayPage (s2m.audio);
		PlayTurn(_prev, Animations.d_prev);
		DispPage(pageNo - 1);
	}

	public virtual void OnBtClose()
	{
		GameSounds.PlayBt (s2m.audio);
		panel.SetActiveRecursively(false);
		// MakingStart disables the diary button while building; the diary hands it back here.
		s2m.btDiary.isEnabled = true;
		if(notice)
		{
			notice = false;
			s2m.DiaryEndNotice();
		}
	}

	public virtual void PlayTurn(SsSprite sprite, SsAnimation anim)
	{
		sprite.Animation = anim;
		sprite.AnimFrame = 0;
		sprite.StartFrame = 0;
		sprite.PlayCount = 1;
		sprite.AnimationFinished = null;
		sprite.Play();
	}

	// A level not yet reached shows the undisp page; an event level shows its event half, hidden
	// until that level's forced event is done.
	public virtual void DispPage(int p)
	{
		pageNo = p;
		label.renderer.material.mainTexture = Textures.s2_d_label[p];
		eventLabel.SetActiveRecursively(false);
		eventPage.SetActiveRecursively(false);
		if(p > GameData.LV)
			page.renderer.material.mainTexture = Textures.s2_d_undisp;
		else if(Textures.s2_d_01[p] == null)
			page.renderer.material.mainTexture = Textures.s2_d_00[p];
		else
		{
			page.renderer.material.mainTexture = Textures.s2_d_01[p];
			eventLabel.SetActiveRecursively(true);
			eventPage.SetActiveRecursively(true);
			eventLabel.renderer.material.mainTexture = Textures.s2_de_label[p];
			if(PlayerPrefs.GetInt(".F_EVENT_DONE" + p, 0) == 1)
				eventPage.renderer.material.mainTexture = Textures.s2_d_02[p];
			else
				eventPage.renderer.material.mainTexture = Textures.s2_de_undisp;
		}
	}
}
