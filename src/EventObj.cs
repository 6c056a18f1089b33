/*
 * Drives a sprite-animated scene object through its states: it is shown or hidden by object level,
 * plays a one-shot build animation, and runs action animations as children are added or released.
 * Each step swaps the clip on _eventObj, resets its frames and play count, and sets
 * AnimationFinished so that the next step runs when a single-count clip ends. The chain for
 * children runs AddChild, then CallBackAction, then CallBackStop. childCnt selects which action
 * clip plays, and s2m is told when a build, a child action or a forced event ends.
 */
using System;
using UnityEngine;

[Serializable]
public class EventObj : MonoBehaviour
{
	public SsSprite _eventObj;

	public S2Manager s2m;

	public int ObjId;

	public int state;

	public int childCnt;

	public int myId;

	/// <summary>
	/// state starts at 0, and AddChild sets it to 1 when the first child arrives.
	/// </summary>
	public EventObj()
	{
		state = 0;

	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void ChangeLevel()
	{
		// A non-null level animation for ObjId shows and plays the object, while null hides it.
		if (Animations.GetAnimObjLevel(ObjId) != null)
		{
			DoActive();
		}
		else
		{
			DoInactive();
		}
	}

	public virtual void MakingObject()
	{
		var anim = Animations.GetAnimObjMake(ObjId);
		if (anim != null)
		{
			// At object levels 2 and 3 the object moves 2 units along z while it builds, and
			// MakingEnd subtracts the same 2 under the same test, so the two checks must change
			// together.
			if (GameData.OBJLV == 2 || GameData.OBJLV == 3)
			{
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 2);
			}
			this.gameObject.SetActiveRecursively(true);
			_eventObj.Animation = anim;
			_eventObj.AnimFrame = 0;
			_eventObj.StartFrame = 0;
			_eventObj.PlayCount = 1;
			_eventObj.AnimationFinished = delegate { MakingEnd(); };
			_eventObj.Play();
		}
	}

	public virtual void MakingEnd()
	{
		s2m.MakeingEndNotice();
		if (GameData.OBJLV == 2 || GameData.OBJLV == 3)
		{
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 2);
		}
	}

	public virtual void DoActive()
	{
		this.gameObject.SetActiveRecursively(true);
		_eventObj.Animation = Animations.GetAnimObjLevel(ObjId);
		_eventObj.AnimFrame = 0f;
		_eventObj.StartFrame = 0f;
		// With PlayCount 0 and no finish handler, nothing is chained after the level clip.
		_eventObj.PlayCount = 0;
		_eventObj.AnimationFinished = null;

		// The sofa animates only at object level 18; the swing is held paused only at object level
		// 17.
		if (ObjId == (int)Animations.OBJID.SOFA)
		{
			if (GameData.OBJLV == 18)
			{
				_eventObj.Play();
			}
			else
			{
				_eventObj.Pause();
			}
	    }
		else if (ObjId == (int)Animations.OBJID.SWING)
		{
			if (GameData.OBJLV == 17)
			{
				_eventObj.Pause();
			}
			else
			{
				_eventObj.Play();
			}
		}
		else
		{
			_eventObj.Play();
		}
	}

	public virtual void DoInactive()
	{
		this.gameObject.SetActiveRecursively(false);
		_eventObj.AnimFrame = 0f;
		_eventObj.StartFrame = 0f;
		_eventObj.PlayCount = 0;
		_eventObj.AnimationFinished = null;
		_eventObj.Pause();
	}

	/// <summary>
	/// myId is overwritten on every call, so CallBackStop reports the most recent child's id. The
	/// start clip uses the count after the increment, so the first child requests
	/// GetAnimActionStart(ObjId, 1).
	/// </summary>
	public virtual void AddChild(int id)
	{
		myId = id;
		if (childCnt == 0)
		{
			state = 1;
		}
		childCnt++;
		_eventObj.Animation = Animations.GetAnimActionStart(ObjId, childCnt);
		_eventObj.AnimFrame = 0;
		_eventObj.StartFrame = 0;
		_eventObj.PlayCount = 1;
		_eventObj.AnimationFinished = delegate { CallBackAction(); };
		_eventObj.Play();
	}

	public virtual void ReleaseChild()
	{
		// If children remain, the action clip for the new count plays once and then CallBackStop
		// resets the count and reports. If none remain, the clip for count 0 is set without a
		// handler.
		childCnt--;
		if (childCnt == 0)
		{
			_eventObj.Animation = Animations.GetAnimAction(ObjId, childCnt);
			_eventObj.AnimFrame = 0;
			_eventObj.StartFrame = 0;
			_eventObj.PlayCount = 0;
			_eventObj.AnimationFinished = null;
		}
		else
		{
			_eventObj.Animation = Animations.GetAnimAction(ObjId, childCnt);
			_eventObj.AnimFrame = 0;
			_eventObj.StartFrame = 0;
			_eventObj.PlayCount = 1;
			_eventObj.AnimationFinished = delegate { CallBackStop(); };
		}
		_eventObj.Play();

	}

	public virtual void CallBackAction()
	{
		_eventObj.Animation = Animations.GetAnimAction(ObjId, childCnt);
		_eventObj.AnimFrame = 0;
		_eventObj.StartFrame = 0;
		_eventObj.PlayCount = 1;
		_eventObj.AnimationFinished = delegate { CallBackStop(); };
		_eventObj.Play();
	}

	/// <summary>
	/// Assigns the count-0 clip but does not call Play. It ends the child chain and, through
	/// StopLaxEvent, also cuts that chain short.
	/// </summary>
	public virtual void CallBackStop()
	{
		childCnt = 0;
		s2m.EventLaxFinish(myId);
		_eventObj.Animation = Animations.GetAnimAction(ObjId, childCnt);
		_eventObj.AnimFrame = 0;
		_eventObj.StartFrame = 0;
		_eventObj.PlayCount = 0;
		_eventObj.AnimationFinished = null;
	}

	public virtual void StopLaxEvent()
	{
		CallBackStop();
	}

	public virtual void StartForceEvent(int id)
	{
		_eventObj.Animation = Animations.LoadForceEvent(id);
		_eventObj.AnimFrame = 0;
		_eventObj.StartFrame = 0;
		_eventObj.PlayCount = 1;
		_eventObj.AnimationFinished = delegate { CallBackForceEvent(); };
		_eventObj.Play();
	}

	public virtual void CallBackForceEvent()
	{
		// Resets the count before choosing the count-0 clip, then tells s2m the forced event is
		// over.
		childCnt = 0;
		_eventObj.Animation = Animations.GetAnimAction(ObjId, childCnt);
		_eventObj.AnimFrame = 0;
		_eventObj.StartFrame = 0;
		_eventObj.PlayCount = 0;
		_eventObj.AnimationFinished = null;
		s2m.ForceEventEndNotice();
	}
}
