/*
 * Runs a worker sprite through a work cycle. StartWork shows the object and walks it left, and
 * WorkerDoStack plays a stacking animation whose finish handler starts the walk right. EndWork
 * hides the object and puts it back where Start found it.
 */
using UnityEngine;
using System;

/// <summary>
/// ワーカースクリプト
/// </summary>
[Serializable]
public class Worker : MonoBehaviour {

	public SsSprite _worker; //SSAスクリプト

	//作業アニメーション
	public string[] animWork = new string[]{
		"child_collect_walk_wood_ssa",
		"child_collect_walk_rope_ssa"
	};	

	public long index;
	public Vector3 initPos;

	public virtual void Start () {
		index = 0;
		initPos = transform.position;
	}
	public virtual void Update () {
	}

	//仕事開始
	public virtual void StartWork () {
		// 表示
		gameObject.SetActiveRecursively( true );
		WorkerToLeft();
	}


	//左向き作業
	public virtual void WorkerToLeft () {
		//移動開始
		animation.Play( "WorkerLeft" );

		// アニメ
		_worker.Animation = ((index%2 == 0) ? Animations.c_collect_wood : Animations.c_collect_rope );
		_worker.AnimFrame = 0;
		_worker.StartFrame = 0;
		_worker.PlayCount = 0;
		// Drops the handler WorkerDoStack sets, so this animation cannot trigger WorkerToRight.
		_worker.AnimationFinished = null;
		_worker.Play();
		index++;
	}

	//右向き作業
	public virtual void WorkerToRight () {
		//移動開始
		animation.Play( "WorkerRight" );

		// アニメ
		_worker.Animation = Animations.c_walk_right;
		_worker.AnimFrame = 0;
		_worker.StartFrame = 0;
		_worker.PlayCount = 0;
		_worker.AnimationFinished = null;
		_worker.Play();
	}

	//積み上げ作業
	public virtual void WorkerDoStack () {
		// アニメ
		_worker.Animation = Animations.c_collect_end;
		_worker.AnimFrame = 0;
		_worker.StartFrame = 0;
		_worker.PlayCount = 1;
		// Plays the stacking animation once, then chains straight into WorkerToRight.
		_worker.AnimationFinished = sprite => WorkerToRight();
		_worker.Play();
	}

	//終了処理
	public virtual void EndWork () {
		// 非表示
		gameObject.SetActiveRecursively( false );
		// Restores the position Start captured, so the next StartWork begins from it.
		transform.position = initPos;
	}

	public virtual void Main () {
	}
}
