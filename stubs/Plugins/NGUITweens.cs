// Stand-in for the NGUI tweens (UITweener, TweenPosition/Scale/Rotation/Alpha/Color): a tween jumps to its end at once.
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Forward = 1,
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		PingPong,
	}

	public Style style;
	public float duration = 1f;

	AnimationOrTween.Direction mDirection = AnimationOrTween.Direction.Forward;
	bool mAtEnd;

	public AnimationOrTween.Direction direction
	{
		get { return mDirection; }
	}

	public void PlayForward()
	{
		Play(AnimationOrTween.Direction.Forward);
	}

	public void PlayReverse()
	{
		Play(AnimationOrTween.Direction.Reverse);
	}

	// Plays back towards the start if the tween stands past it, else forward.
	public void Toggle()
	{
		Play(mAtEnd ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward);
	}

	public void ResetToBeginning()
	{
		mAtEnd = mDirection == AnimationOrTween.Direction.Reverse;
		Sample(mAtEnd);
	}

	// A tween that is enabled (in the scene or by a script) finishes on the next frame.
	protected void Update()
	{
		Play(mDirection);
	}

	void Play(AnimationOrTween.Direction dir)
	{
		mDirection = dir;
		mAtEnd = dir == AnimationOrTween.Direction.Forward;
		Sample(mAtEnd);
		enabled = false;
	}

	// Puts the target at the tween's from (atEnd false) or to (atEnd true) value.
	protected abstract void Sample(bool atEnd);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(bool atEnd)
	{
		transform.localPosition = atEnd ? to : from;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(bool atEnd)
	{
		transform.localScale = atEnd ? to : from;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(bool atEnd)
	{
		transform.localRotation = Quaternion.Euler(atEnd ? to : from);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(bool atEnd)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
		{
			rect.alpha = atEnd ? to : from;
		}
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(bool atEnd)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.color = atEnd ? to : from;
		}
	}
}
