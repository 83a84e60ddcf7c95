/*
 * Drives one box in a draw panel together with its UGamebleItem. Awake records the box's starting
 * position and its TweenPosition's from and to values. Init opens the lid, moves the box back to
 * its start and loads the item. Then, through timed Invoke calls, the item is tweened into the box
 * after 1 second and the lid closes 0.5 seconds later. ShowItem opens the lid again and reveals
 * the item. The move methods all retarget the same TweenPosition, and the split moves turn
 * clicking back on through EndShake.
 */
using UnityEngine;

public class UGamebleBox : MonoBehaviour 
{
	public bool IsBaseBox = false;

    public GameObject Close_Obj;
    public GameObject Open_Obj;

    public GameObject OpenItem_Obj;
    public UGamebleItem GamebleItem;

    /// <summary>
    /// The tween's to value from Awake, which ToSplit returns the box to.
    /// </summary>
    Vector3 m_iniPosition;
    Vector3 m_iniShake;
    /// <summary>
    /// Local position at Awake, which Init puts the box back at.
    /// </summary>
    Vector3 m_iniDerection;
    bool m_IsOpen = false;

    public bool IsOpen
    {
        get { return m_IsOpen; }
        set { m_IsOpen = value; }
    }

	void Awake()
	{
        m_iniDerection = this.transform.localPosition;

		TweenPosition tempShake = this.GetComponent<TweenPosition>();
        // Without a TweenPosition, the two tween positions keep their default of zero.
        if( null == tempShake )
            return;

        m_iniShake = tempShake.from;
		m_iniPosition = tempShake.to;
	}

	//====================================================
	// 연출 함수들. UI 전체의 State 연출에 따른.
	//====================================================
    public void Init(Protocol.GameStageSummonItem item)
    {
        NGUITools.SetActive(Close_Obj, false);
        NGUITools.SetActive(Open_Obj, true);
        NGUITools.SetActive(OpenItem_Obj, false);
		this.transform.localPosition = m_iniDerection;

        GamebleItem.Init(item);

		// Clicks stay off until EndShake runs after a split move.
		EnableCollider( false );
		// Invoke calls methods by their string name, so renaming InsertItem or CloseBox stops
		// these delayed steps without a compile error.
		Invoke( "InsertItem", 1.0f );
    }

	//====================================================
	// 연출 함수들. 이펙트
	//====================================================
	/// <summary>
	/// 모든 이펙트의 제거
	/// </summary>
	public void RemoveEffect()
	{
		GamebleItem.RemoveEffect();
	}

	/// <summary>
	/// 아이템을 넣어주는 연출
	/// </summary>
	public void InsertItem()
	{
		GamebleItem.InsertItem();

		Invoke( "CloseBox", 0.5f );
	}

	/// <summary>
	/// 뚜껑이 닫힌 상태
	/// </summary>
	public void CloseBox()
	{
		NGUITools.SetActive(Close_Obj, true);
		NGUITools.SetActive(Open_Obj, false);
        NGUITools.SetActive(OpenItem_Obj, false);
	}

	/// <summary>
	/// 뚜껑이 열린 상태
	/// </summary>
	/// <param name="clicked">If set to <c>true</c> clicked.</param>
	public void ShowItem(bool clicked, Protocol.GameStageSummonItem item)
    {
		NGUITools.SetActive(Close_Obj, false);
		NGUITools.SetActive(Open_Obj, true);
        // The item graphic is only shown for the box that was clicked.
        NGUITools.SetActive(OpenItem_Obj, clicked);

        if (clicked)
        {
            TweenPosition tempShake = this.GetComponent<TweenPosition>();
            // Stops the box's own tween, such as the bounce from OnClickBox, while the item is
            // revealed.
            if( null != tempShake )
                tempShake.enabled = false;

            TweenScale tempScale = OpenItem_Obj.GetComponent<TweenScale>();
            if( null != tempScale )
            {
                tempScale.ResetToBeginning();
                tempScale.Toggle();
            }
        }

        GamebleItem.SetGamebleItem(item);
        GamebleItem.ShowItem( clicked );
	}

	public void EnableCollider( bool b )
	{
		// Does nothing when the box has no collider.
		if( null != collider )
			collider.enabled = b;
	}

	public void EndShake()
	{
		this.EnableCollider( true );
	}

	public void ToCenter()
    {
		TweenPosition tempTween = this.GetComponent<TweenPosition>();

        if (null != tempTween)
        {
			tempTween.style = UITweener.Style.Once; 
			tempTween.from = this.transform.localPosition; 
			Vector3 temp = this.transform.localPosition;
			// Only x is set to zero, so the box slides to the horizontal center at its current
			// height.
			temp.x = 0;
			tempTween.to = temp; 
			tempTween.duration = 0.5f;

			tempTween.ResetToBeginning();
			tempTween.Toggle();
        }
    }

    public void ToSplit()
    {
		TweenPosition tempTween = this.GetComponent<TweenPosition>();

        if (null != tempTween)
        {
			tempTween.style = UITweener.Style.Once; 
			tempTween.from = this.transform.localPosition; 
			tempTween.to = m_iniPosition;
			tempTween.duration = 0.3f;

			tempTween.ResetToBeginning();
			tempTween.Toggle();

			Invoke( "EndShake", 0.3f );
        }
    }

    public void ToSplitLeftRight( bool left )
    {
		TweenPosition tempTween = this.GetComponent<TweenPosition>();

        if (null != tempTween)
        {
            tempTween.from = this.transform.localPosition;

            Vector3 temp = this.transform.localPosition;

            // Moves 250 units from the current x: from x 100, left goes to -150 and right goes to
            // 350.
            if( left == true )  temp.x -= 250;
            else                temp.x += 250;

            tempTween.style = UITweener.Style.Once;
            tempTween.to = temp;
            tempTween.duration = 0.3f;

            tempTween.ResetToBeginning();
            tempTween.Toggle();

			Invoke( "EndShake", 0.3f );
		}
    }

	
	public void OnClickBox()
    {
		TweenPosition tempTween = this.GetComponent<TweenPosition>();
        if (null != tempTween)
        {
			tempTween.from = this.transform.localPosition;
			// PingPong with 0.05 seconds makes the box bounce 15 units up and down from where it
			// stands.
			tempTween.to = this.transform.localPosition + new Vector3( 0, 15, 0 );
			tempTween.style = UITweener.Style.PingPong;
			tempTween.duration = 0.05f;

			tempTween.ResetToBeginning();
			tempTween.Toggle();
		}
	}

	// The draw panel's names for the box animations.
	public void DoSeperate( bool isRight )
	{
		// The flag is inverted, so isRight true moves the box 250 units left.
		ToSplitLeftRight( !isRight );
	}
}
