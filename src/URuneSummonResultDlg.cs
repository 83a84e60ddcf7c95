/*
 * Runs the rune summon result dialog: a spin-and-reveal animation that ends by showing how many
 * runes of each colour were won. Awake caches the child labels and the six position tweens.
 * SetInfo resets the dialog and sends the lottery request for the chosen price entry.
 * ResultRenuBoxOpen stores the six counts and sets bRotation, so Update spins the rune object
 * until it reaches its final angle and then starts the sprite tweens. TweenBule starts the box
 * fade, and TweenEffectAlpha then swaps the effect panel for the result panel. Both run only while
 * their tween plays forward.
 */
using UnityEngine;
using System.Text;

public class URuneSummonResultDlg : MonoBehaviour
{
	public GameObject Tutorial;
	public GameObject Effect;
	public GameObject CloseButtonObject;
	public GameObject DelayMessageLabelObject;
	public GameObject ResultMessageLabelObject;
	/// <summary>
	/// Rotated about the Z axis by UpdateProgress while bRotation is set.
	/// </summary>
	public GameObject RuneRotationObjec; 

	public GameObject BlueRuneSpriteObject;
	public GameObject GoldRuneSpriteObject;
	public GameObject GreenRuneSpriteObject;
	public GameObject GreyRuneSpriteObject;
	public GameObject PurpleRuneSpriteObject;
	public GameObject RedRuneSpriteObject;

	public GameObject EffectPanelObject;
	public GameObject ResultPanelObject;
	/// <summary>
	/// Price entry from the last SetInfo call; its ID is what goes into the lottery request.
	/// </summary>
	private DBC_Lottery_Price mCurrentRuneBox;

	/// <summary>
	/// Rune counts received by ResultRenuBoxOpen, kept until the next result overwrites them.
	/// </summary>
	int mBlueRune = 0;
	int mGoldRune = 0;
	int mGreenRune = 0;
	int mGreyRune = 0;
	int mPurpleRune = 0;
	int mRedRune = 0;

	/// <summary>
	/// Found by name in Init; these stay null if no child label has the expected name.
	/// </summary>
	UILabel mBlueRuneLabel = null;
	UILabel mGoldRuneLabel = null;
	UILabel mGreenRuneLabel = null;
	UILabel mGreyRuneLabel = null;
	UILabel mPurpleRuneLabel = null;
	UILabel mRedRuneLabel = null;

	/// <summary>
	/// Each tween's from position is the sprite's starting point, and playing it forward moves the
	/// sprite out after the spin.
	/// </summary>
	TweenPosition mBlueTween = null;
	TweenPosition mGoldTween = null;
	TweenPosition mGreenTween = null;
	TweenPosition mGreyTween = null;
	TweenPosition mPurpleTween = null;
	TweenPosition mRedTween = null;

	/// <summary>
	/// Fades the effect panel; it is started by TweenBule.
	/// </summary>
	TweenAlpha mBoxTween = null;
	UIPanel mEffectPanel = null;

	/// <summary>
	/// fRRotaSpeed is in degrees per second and fMaxRotaSpeed is the final angle in degrees, not a
	/// speed. At 360 the spin takes 1080 / 360 = 3 seconds, which is three full turns.
	/// </summary>
	float fRRotaSpeed = 360.0f;
	float fMaxRotaSpeed = 1080.0f;
	float fCurrentRotation = 0.0f;
	/// <summary>
	/// Set by ResultRenuBoxOpen and cleared by UpdateProgress once the final angle is reached.
	/// </summary>
	bool bRotation = false;

	/// <summary>
	/// Init runs in Awake so the cached tweens exist before SetInfo or UpdateProgress use them.
	/// </summary>
	private void Awake()
	{
		Init();
	}
	void Start()
	{
	}
	void Update()
	{
		UpdateProgress();
	}

	void Init()
	{

		UILabel[] labels;

		// Passing true includes inactive children, so labels under the hidden result panel are
		// still found.
		labels = this.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < labels.Length; i++)
		{
			string name = labels[i].name;

			if (name != null)
			{
				if (name == "DelayMessageLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.RUNE_TEXT_02);
				}
				else if (name == "ResultMessageMessageLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.RUNE_TEXT_09);
				}
				else if (name == "CloseButtonLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.RUNE_BUTTON_06);
				}
				else if (name == "BonusDescLabel")
				{
					labels[i].text = Global.GetUIText(Type_UIText.UI_TEXT_95);
				}
				else if (name == "BlueRuneNameLabel")
				{
					mBlueRuneLabel = labels[i];
				}
				else if (name == "GoldRuneNameLabel")
				{
					mGoldRuneLabel = labels[i];
				}
				else if (name == "GreenRuneNameLabel")
				{
					mGreenRuneLabel = labels[i];
				}
				else if (name == "GreyRuneNameLabel")
				{
					mGreyRuneLabel = labels[i];
				}
				else if (name == "PurpleRuneNameLabel")
				{
					mPurpleRuneLabel = labels[i];
				}
				else if (name == "RedRuneNameLabel")
				{
					mRedRuneLabel = labels[i];
				}

			}
		}

		// Each sprite object must carry a TweenPosition, and EffectPanelObject must carry a
		// TweenAlpha and a UIPanel.
		mBlueTween = BlueRuneSpriteObject.GetComponent<TweenPosition>();
		mGoldTween = GoldRuneSpriteObject.GetComponent<TweenPosition>();
		mGreenTween = GreenRuneSpriteObject.GetComponent<TweenPosition>();
		mGreyTween = GreyRuneSpriteObject.GetComponent<TweenPosition>();
		mPurpleTween = PurpleRuneSpriteObject.GetComponent<TweenPosition>();
		mRedTween = RedRuneSpriteObject.GetComponent<TweenPosition>();
		mBoxTween = EffectPanelObject.GetComponent<TweenAlpha>();
		mEffectPanel = EffectPanelObject.GetComponent<UIPanel>();

		// Starting state: the effect panel and waiting message are shown, while the result panel
		// and close button are hidden until the fade finishes.
		NGUITools.SetActive(EffectPanelObject, true);
		NGUITools.SetActive(ResultPanelObject, false);

		NGUITools.SetActive(DelayMessageLabelObject, true);
		NGUITools.SetActive(ResultMessageLabelObject, false);


		NGUITools.SetActive(CloseButtonObject, false);

		SetTutorialButtonCheck();

	}

	/// <summary>
	/// Reopens the dialog for a new summon. It puts every sprite back at its tween start, restores
	/// the panel alpha, stops all tweens, restores the waiting layout, then sends the request and
	/// resets the spin.
	/// </summary>
	public void SetInfo(DBC_Lottery_Price currentPrice)
	{
		NGUITools.SetActive(gameObject, true);
		// Moving each sprite to its tween's from position undoes where the previous reveal left
		// it.
		if (null != BlueRuneSpriteObject && null != mBlueTween)
		{
			BlueRuneSpriteObject.gameObject.transform.localPosition = mBlueTween.from;
		}
		if (null != GoldRuneSpriteObject && null != mGoldTween)
		{
			GoldRuneSpriteObject.gameObject.transform.localPosition = mGoldTween.from;
		}
		if (null != GreenRuneSpriteObject && null != mGreenTween)
		{
			GreenRuneSpriteObject.gameObject.transform.localPosition = mGreenTween.from;
		}
		if (null != GreyRuneSpriteObject && null != mGreyTween)
		{
			GreyRuneSpriteObject.gameObject.transform.localPosition = mGreyTween.from;
		}
		if (null != PurpleRuneSpriteObject && null != mPurpleTween)
		{
			PurpleRuneSpriteObject.gameObject.transform.localPosition = mPurpleTween.from;
		}
		if (null != RedRuneSpriteObject && null != mRedTween)
		{
			RedRuneSpriteObject.gameObject.transform.localPosition = mRedTween.from;
		}

		if (null != mEffectPanel)
		{
			// The box fade from a previous run leaves the panel faded, so alpha is set back to
			// fully visible.
			mEffectPanel.alpha = 1;
		}

		// Tweens are disabled so nothing moves until UpdateProgress restarts them after the spin.
		mBlueTween.enabled = false;
		mGoldTween.enabled = false;
		mGreenTween.enabled = false;
		mGreyTween.enabled = false;
		mPurpleTween.enabled = false;
		mRedTween.enabled = false;
		mBoxTween.enabled = false;

		NGUITools.SetActive(EffectPanelObject, true);
		NGUITools.SetActive(ResultPanelObject, false);

		NGUITools.SetActive(DelayMessageLabelObject, true);
		NGUITools.SetActive(ResultMessageLabelObject, false);

		NGUITools.SetActive(CloseButtonObject, false);

		mCurrentRuneBox = currentPrice;

		// A null price skips the request, so no result arrives to start the spin.
		if (null != mCurrentRuneBox)
		{
			GameNetSendWrapperManager.Instance.SendLotteryRune((int)mCurrentRuneBox.ID);
		}

        // The angle goes back to zero so the next spin again takes the full three seconds.
        fCurrentRotation = 0.0f;
		bRotation = false;

		GameSoundManager.Instance.PlaySFX("UI_RuneSummons", false);
	}

	/// <summary>
	/// Called every frame and does nothing unless bRotation is set.
	/// </summary>
	void UpdateProgress()
	{
		if (true == bRotation)
		{
			if (null == RuneRotationObjec)
			{
				return ;
			}

			// The angle grows by speed times frame time; at 60 fps that is 360 × 1/60 = 6 degrees
			// per frame.
			fCurrentRotation += fRRotaSpeed * Time.deltaTime;

			// The angle is negated before use, so the object turns toward negative Z angles.
			if (fMaxRotaSpeed > fCurrentRotation)
			{
				RuneRotationObjec.gameObject.transform.rotation = Quaternion.Euler(0, 0, -fCurrentRotation);
			}
			else
			{
				// Snapping to exactly 1080 degrees removes the overshoot from the last frame's
				// step.
				RuneRotationObjec.gameObject.transform.rotation = Quaternion.Euler(0, 0, -fMaxRotaSpeed);
				bRotation = false;

				// ResetToBeginning comes first so each tween replays from its from position, even
				// after an earlier run.
				mBlueTween.ResetToBeginning();
				mGoldTween.ResetToBeginning();
				mGreenTween.ResetToBeginning();
				mGreyTween.ResetToBeginning();
				mPurpleTween.ResetToBeginning();
				mRedTween.ResetToBeginning();

				mBlueTween.PlayForward();
				mGoldTween.PlayForward();
				mGreenTween.PlayForward();
				mGreyTween.PlayForward();
				mPurpleTween.PlayForward();
				mRedTween.PlayForward();
			}

		}
	}
	
	/// <summary>
	/// Only hides the dialog; state is reset by the next SetInfo.
	/// </summary>
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}


	/// <summary>
	/// Takes the per-colour counts of a summon and starts the spin by setting bRotation. It also
	/// switches back to the waiting layout, so the results are not shown until the fade sequence
	/// ends.
	/// </summary>
	public void ResultRenuBoxOpen(int blue, int gold, int green, int grey, int purple, int red)
	{
		mBlueRune = blue;
		mGoldRune = gold;
		mGreenRune = green;
		mGreyRune = grey;
		mPurpleRune = purple;
		mRedRune = red;

		NGUITools.SetActive(EffectPanelObject, true);
		NGUITools.SetActive(ResultPanelObject, false);

		NGUITools.SetActive(DelayMessageLabelObject, true);
		NGUITools.SetActive(ResultMessageLabelObject, false);

		bRotation = true;

		Global.SetLabelText(mGoldRuneLabel, string.Format(Global.GetUIText(Type_UIText.RUNE_TEXT_05), mRedRune));
		Global.SetLabelText(mBlueRuneLabel, mBlueRune.ToString());
		Global.SetLabelText(mGreenRuneLabel, mGreenRune.ToString());
		Global.SetLabelText(mGreyRuneLabel, mPurpleRune.ToString());
		Global.SetLabelText(mPurpleRuneLabel, mGreyRune.ToString());
		Global.SetLabelText(mRedRuneLabel, mGoldRune.ToString());

	}
	
    /// <summary>
    /// If the blue tween is playing forward, this hides the waiting message and restarts the box
    /// fade from its beginning.
    /// </summary>
    public void TweenBule()
	{
		if (null == mBlueTween)
		{
			return;
		}

		if (AnimationOrTween.Direction.Forward == mBlueTween.direction)
		{
			NGUITools.SetActive(DelayMessageLabelObject, false);
			
			mBoxTween.ResetToBeginning();
			mBoxTween.PlayForward();
			
		}
	}
    public void TweenGold()
    {
        if (null == mGoldTween)
        {
            return;
        }

        if (AnimationOrTween.Direction.Forward == mGoldTween.direction)
        {

        }
    }
	public void TweenGreen()
	{
		if (null == mGreenTween)
		{
			return;
		}

		if (AnimationOrTween.Direction.Forward == mGreenTween.direction)
		{

		}
	}
	public void TweenGrey()
	{
		if (null == mGreyTween)
		{
			return;
		}

		if (AnimationOrTween.Direction.Forward == mGreyTween.direction)
		{

		}
	}
	public void TweenPurple()
    {
        if (null == mPurpleTween)
        {
            return;
        }

        if (AnimationOrTween.Direction.Forward == mPurpleTween.direction)
        {
        }
    }
	public void TweenRed()
	{
		if (null == mRedTween)
		{
			return;
		}

		if (AnimationOrTween.Direction.Forward == mRedTween.direction)
		{
		}
	}
    /// <summary>
    /// When the box fade runs forward, this swaps to the result panel, shows the result message and
    /// close button, and spawns the Effect prefab.
    /// </summary>
    public void TweenEffectAlpha()
    {
		if (null == mBoxTween)
        {
            return;
        }

		if (AnimationOrTween.Direction.Forward == mBoxTween.direction)
        {
            NGUITools.SetActive(EffectPanelObject, false);
            NGUITools.SetActive(ResultPanelObject, true);
            NGUITools.SetActive(ResultMessageLabelObject, true);
			NGUITools.SetActive(CloseButtonObject, true);

			// The Effect instance is added as a child of this dialog and destroyed three seconds
			// later.
			Destroy(NGUITools.AddChild(this.gameObject, Effect), 3.0f);
        }
    }

	/// <summary>
	/// Shows the Tutorial object only while the character tutorial is at the step for closing this
	/// dialog; Init calls it on Awake.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if(eCharTutorialState.RUNE_RESULT_DLG_CLOSE == GameCharacterTutorial.Instance.TutoProgress)
		{
			NGUITools.SetActive(Tutorial, true);
		}
		else
		{
			NGUITools.SetActive(Tutorial, false);
		}
	}
}
