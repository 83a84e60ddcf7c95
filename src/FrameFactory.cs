/*
 * Keeps a registry of Frame objects keyed by eFrame and switches between them, remembering the
 * current and previous frame. Configure registers each frame and deactivates it. ChangeFrame exits
 * and hides the old frame, shows the new one and calls its Enter, passing the owner given to
 * SetOwner. RevertToPreviousFrame is itself a ChangeFrame, so two reverts in a row swap back and
 * forth between the same two frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class FrameFactory<T>
{
	private GameFrameManager Owner = null;

	private Frame CurrentFrame;
	private Frame PreviousFrame;

	// The game starts in the login frame: the boot scene (SceneLoad) reads this index and loads the
	// login scene, without FrameLogin.Enter having run.
	private eFrame CurrentFrameIndex = eFrame.FRAME_LOGIN;
	private eFrame PreviousFrameIndex;

	protected Dictionary<eFrame, Frame> FrameList = new Dictionary<eFrame, Frame>();

	public FrameFactory()
	{
	}

	Frame GetFrame(eFrame frameID)
	{
		Frame tmp_frame = null;
		try
		{
			// A missing key is caught and returned as null, so ChangeFrame does nothing for an
			// unregistered frame.
			tmp_frame = this.FrameList[frameID];
		}
		catch (KeyNotFoundException)
		{
			return null;
		}
		
		return (tmp_frame);
	}

	public eFrame GetFrameIndex()
	{
		return (this.CurrentFrameIndex);
	}

	public Frame GetCurrentFrame()
	{
		return (this.CurrentFrame);
	}

	public void SetForcePrevIndex(eFrame frameID)
	{
		this.PreviousFrameIndex = frameID;
	}

	public eFrame GetPrevIndex()
	{
		return (this.PreviousFrameIndex);
	}
	
	public void Awake()
	{
		this.CurrentFrame = null;
		this.PreviousFrame = null;
	}
	
	public void SetOwner(GameFrameManager owner)
	{
		this.Owner = owner;
	}
	
	public void Configure(Frame f, eFrame index)
	{
		NGUITools.SetActive(f.gameObject, false);
		// Dictionary.Add throws on a duplicate key, so each eFrame can be configured only once
		// until Unregister clears the list.
		this.FrameList.Add(index, f);
	}

	public void ChangeFrame(eFrame newFrameIndex, int arg = 0)
	{
		Frame newFrame = this.GetFrame(newFrameIndex);
		if (newFrame != null)
		{
			// The previous index is recorded before Exit runs, so GetPrevIndex already returns the
			// old frame during Exit and Enter.
			this.PreviousFrameIndex = this.CurrentFrameIndex;
			this.PreviousFrame = this.CurrentFrame;

			if (this.CurrentFrame != null)
			{
				this.CurrentFrame.Exit(this.Owner);
				NGUITools.SetActive(this.CurrentFrame.gameObject, false);
			}

			this.CurrentFrameIndex = newFrameIndex;
			this.CurrentFrame = newFrame;
			// The new frame is activated before Enter, so Enter runs on an active object.
			NGUITools.SetActive(this.CurrentFrame.gameObject, true);

			this.CurrentFrame.Enter(this.Owner, arg);
		}
	}

	public void RevertToPreviousFrame()
	{
		// This tests PreviousFrame rather than PreviousFrameIndex, so SetForcePrevIndex alone does
		// not make a revert possible.
		if (this.PreviousFrame != null)
		{
			this.ChangeFrame(this.PreviousFrameIndex, 0);
		}
	}

	public void Unregister()
	{
		this.FrameList.Clear();
	}
}
