/*
 * Shows the reward inside a draw box, either gold or a weapon, and plays its movement and
 * highlight effects. Init turns all the parts on, hides the highlights, puts the item back at its
 * Awake position, stops the sprite's tween, clears the clicked flag and loads the reward.
 * SetGamebleItem fills the sprite and labels from the weapon tables or with coin visuals.
 * InsertItem shrinks the item to zero scale while moving it to y 0. ShowItem grows it back and
 * raises it by 90. For a clicked reveal, ShowItem also adds highlights, and TweenScaleEnd may
 * attach a star particle that stays until RemoveEffect despawns it.
 */
using UnityEngine;
using Protocol;

public class UGamebleItem : MonoBehaviour 
{
	public GameObject HighlightObj;
	public GameObject ItemSpriteObj;
	public GameObject ItemNameObj;
	public GameObject ItemGradeObj;
    public GameObject ItemLabelObj;
    public GameObject ItemHilightObj;

	/// <summary>
	/// Particle attached by TweenScaleEnd. RemoveEffect despawns it and sets this back to null.
	/// </summary>
	GameObject		m_ShoutingParticle;

	bool			m_IsClicked = false;
	Vector3			m_InitItemPosition;
	/// <summary>
	/// Set only by SetItem, and reset to None on each SetGamebleItem, so a gold reward never
	/// produces the particle.
	/// </summary>
	Type_WeaponRank m_WeaponGrade = Type_WeaponRank.None;

	bool			m_IsRunShakeEffect = false;
	bool			m_IsRunScaleEffect = false;

	public bool IsRunShakeEffect
	{
		get { return m_IsRunShakeEffect; }
		set { m_IsRunShakeEffect = value; }
	}

	public bool IsRunScaleEffect
	{
		get { return m_IsRunScaleEffect; }
		set { m_IsRunScaleEffect = value; }
	}
	#region UnityFucntion
	void Awake()
	{
		m_InitItemPosition = this.transform.localPosition;
	}


	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
        
	}
	#endregion

	#region 데이터 함수
	public void Init( Protocol.GameStageSummonItem item )
	{
		NGUITools.SetActive(ItemSpriteObj, true);
		NGUITools.SetActive(ItemLabelObj, true);
		NGUITools.SetActive(ItemGradeObj, true);
		NGUITools.SetActive(ItemNameObj, true);
		NGUITools.SetActive(HighlightObj, false);
        NGUITools.SetActive(ItemHilightObj, false);
		this.transform.localPosition = m_InitItemPosition;

		// Stops any leftover sprite movement from an earlier reveal. ShowItem restarts this tween
		// only for a clicked item.
		TweenPosition tempPosition = ItemSpriteObj.GetComponent<TweenPosition>();
		if( null != tempPosition )
		{
			tempPosition.enabled = false;
		}

		m_IsClicked = false;

		SetGamebleItem( item );
	}

	public void SetGamebleItem(Protocol.GameStageSummonItem item)
	{
		m_WeaponGrade = Type_WeaponRank.None;

		// Gold is checked first, so when both Gold and WeaponID are set, only the gold is shown.
		// When both are 0, the sprite and labels keep what they showed before.
		if( 0 != item.Gold )
		{
			SetGold( item.Gold );
		} 
		else if( 0 != item.WeaponID )
		{
			SetItem(item.WeaponID );
		}
	}

    public void SetItem( int item_id )
    {
		UISprite targetSprite = ItemSpriteObj.GetComponent<UISprite>();
        if( null == targetSprite )
            return;

        DBC_Attribute_Weapon weaponData = DBC_Attribute_Weapon.GetById(item_id);
        if( null == weaponData )
            return;
        
		// The weapon's rank is kept so TweenScaleEnd can decide whether to spawn the star
		// particle.
		m_WeaponGrade = (Type_WeaponRank)weaponData.RankType;
		targetSprite.spriteName = weaponData.Icon_Name;

        UILabel nameLabel = ItemNameObj.GetComponent<UILabel>();
        if( null != nameLabel )
        {
            // The name comes from the weapon type table through WeaponSort, and falls back to the
            // weapon's own English name when that entry is missing.
            DBC_Type_Weapon weaponTypeData = DBC_Type_Weapon.GetById(weaponData.WeaponSort);
            if ( null != weaponTypeData )
            {
                nameLabel.text = weaponTypeData.NameENG;
            } else {
                nameLabel.text = weaponData.NameENG;
            }

        }

        UILabel typeLabel = ItemLabelObj.GetComponent<UILabel>();
        if (null != typeLabel)
        {
			DBC_Type_Class chrClass = DBC_Type_Class.GetById (weaponData.UsageClass);
			DBC_Type_WeaponType wpType = DBC_Type_WeaponType.GetById (weaponData.WeaponType);

			// Both the class and the weapon type must be found. Otherwise the label keeps its
			// earlier text.
			if (null != chrClass && null != wpType) 
			{
				typeLabel.text = string.Format (Global.GetUIText (Type_UIText.UI_TEXT_200), wpType.Name_Eng, chrClass.Name_Eng);
			}
        }

		UISprite gradeSprite = ItemGradeObj.GetComponent<UISprite>();
		if( null != gradeSprite )
		{
			gradeSprite.spriteName = weaponData.IconBG_Name;
		}
	}

	public void SetGold( int gold )
	{
		UISprite targetSprite = ItemSpriteObj.GetComponent<UISprite>();
		if( null == targetSprite )
			return;

		targetSprite.spriteName = "Game_Coin";

		UILabel nameLabel = ItemNameObj.GetComponent<UILabel>();
		if( null != nameLabel )
		{
			nameLabel.text = Global.GetUIText(Type_UIText.GOLD_TITLE_01);
		}

        UILabel priceLabel = ItemLabelObj.GetComponent<UILabel>();
        if (null != priceLabel)
        {
			priceLabel.text = Global.FormatWithComma( gold );
        }

        UISprite gradeSprite = ItemGradeObj.GetComponent<UISprite>();
        if (null != gradeSprite)
        {
			gradeSprite.spriteName = "Artifact_BG_F";
        }
	}
    #endregion

	#region UI 연출용 함수들
	/// <summary>
	/// 슈팅하는 파티클 삭제
	/// </summary>
	public void RemoveEffect()
	{
		if (m_ShoutingParticle != null)
		{
			GameParticleManager.Instance.Despawn(m_ShoutingParticle);
			m_ShoutingParticle = null;
		}
	}

	/// <summary>
	/// 뚜껑속에 아이템을 넣어주는 연출.
	/// </summary>
	public void InsertItem()
	{
		// Clears the flag so that a TweenScaleEnd during the insert spawns nothing.
		m_IsClicked = false;

        TweenPosition tempPosition = this.GetComponent<TweenPosition>();

        if (null != tempPosition)
        {
			tempPosition.from = this.transform.localPosition;
			Vector3 temp = this.transform.localPosition;
			// Only y is set to 0, so the item sinks straight down into the box.
			temp.y = 0;
			tempPosition.to = temp;
			tempPosition.duration = 0.5f;

			tempPosition.ResetToBeginning();
			tempPosition.Toggle();
        }

        TweenScale tempScale = this.GetComponent<TweenScale>();
        if (null != tempScale)
        {
            tempScale.from = new Vector3(1, 1, 1);
            // Shrinking to zero hides the item inside the closed box.
            tempScale.to = Vector3.zero;
			tempScale.duration = 0.5f;

			tempScale.ResetToBeginning();
			tempScale.Toggle();
        }
	}

	
	/// <summary>
	/// 뚜껑이 열린 상태의 아이템을 보여준다..
	/// </summary>
	/// <param name="clicked">If set to <c>true</c> clicked.</param>
	public void ShowItem( bool clicked )
	{
		m_IsClicked = clicked;

		NGUITools.SetActive(ItemSpriteObj, true);
		NGUITools.SetActive(ItemLabelObj, true);
		NGUITools.SetActive(ItemGradeObj, true);
		NGUITools.SetActive(ItemNameObj, true);
		NGUITools.SetActive(HighlightObj, false);
        NGUITools.SetActive(ItemHilightObj, false);

        TweenPosition tempPosition = this.GetComponent<TweenPosition>();
        if (null != tempPosition)
        {
			tempPosition.from = this.transform.localPosition;
            Vector3 temp = this.transform.localPosition;
            // Raises the item 90 units above where it is: from y 0 it goes to y 90.
            temp.y += 90;
			tempPosition.to = temp;
			tempPosition.duration = 0.5f;

			tempPosition.ResetToBeginning();
			tempPosition.Toggle();
        }


        TweenScale tempScale = this.GetComponent<TweenScale>();
        if (null != tempScale)
        {
            tempScale.from = Vector3.zero;
            tempScale.to = new Vector3(1, 1, 1);
			tempScale.duration = 0.5f;
            tempScale.ResetToBeginning();
			tempScale.Toggle();
        }

        // Only the clicked item gets the highlights and the sprite's own position tween.
        if (clicked)
        {
			NGUITools.SetActive(HighlightObj, true);
			NGUITools.SetActive(ItemHilightObj, true);

            TweenPosition tempPosition2 = ItemSpriteObj.GetComponent<TweenPosition>();
            if (null != tempPosition2)
			{
				tempPosition2.ResetToBeginning();
				tempPosition2.Toggle();
			}
		}
	}

	/// <summary>
	/// 트윈 스케일 연출에 대해서 꽝 !
	/// </summary>
	public void TweenScaleEnd()
	{
		// Spawns the star particle only when the item was clicked and its weapon rank is Legendary
		// or Unique.
		if (m_IsClicked == true)
		{
			if( m_WeaponGrade == Type_WeaponRank.Legendary || m_WeaponGrade == Type_WeaponRank.Unique )
            {
                m_ShoutingParticle = GameParticleManager.Instance.Spawn("STAR_ORange", Vector3.zero);
				
                ParticleAutoDestruct pDes = m_ShoutingParticle.GetComponent<ParticleAutoDestruct>();
				if (null != pDes)
				{
					// Removing the auto-destruct component keeps the particle alive until
					// RemoveEffect despawns it.
					Object.Destroy(pDes);
				}

				if (null != m_ShoutingParticle)
				{
					// Parenting the particle to the item makes it follow the item, centered and at
					// unit scale.
					m_ShoutingParticle.transform.parent = this.transform;
					m_ShoutingParticle.transform.localPosition = Vector3.zero;
					m_ShoutingParticle.transform.localScale = new Vector3(1,1,1);
				}
			}
		}
	}
	#endregion
}
