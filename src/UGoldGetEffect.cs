/*
 * Flies a picked-up item from where it spawned to its HUD counterpart, and credits it to the
 * current game result on arrival. Init picks the HUD target under UIGameRoot by item type and
 * records the start and end points. Update then calls PlayEffect each frame until play_time
 * reaches effect_time. At that point the item type decides what is credited, and the object
 * returns to the particle pool.
 */
using UnityEngine;

public class UGoldGetEffect : MonoBehaviour
{
	bool bPlay = false;

	float play_time = 0;
	float effect_time = 0.5f;

	Vector3 src_position;
	Vector3 dst_position;

	GameObject display_object = null;

	Type_Item mItemType;

	DBC_Attribute_IngameItem mIngameItem = null;
	public DBC_Attribute_IngameItem ingameItem
	{
		set{ mIngameItem = value; }
		get{ return mIngameItem; }
	}

	void Start () 
	{
	}


	void PlayEffect()
	{
		if( false == bPlay )
		{
			return;
		}

		// smoothDeltaTime is scaled frame time, so the 0.5 s flight follows Time.timeScale.
		play_time += Time.smoothDeltaTime;

		// Lerp clamps its factor, so the base position never passes dst_position. The arc adds
		// sin(pi * t) / 2 to y, peaking at 0.5 units halfway through (0.25 s), and adds nothing to
		// x because Vector3.up.x is 0.
		Vector3 position 	= Vector3.Lerp( src_position, dst_position, (play_time / effect_time));
				position.x += Vector3.up.x * Mathf.Sin ( Mathf.Clamp01 ( play_time / effect_time ) * Mathf.PI );
				position.y += Vector3.up.y * Mathf.Sin ( Mathf.Clamp01 ( play_time / effect_time ) * Mathf.PI ) / 2.0f;

		transform.position = position;

		if ( play_time >= effect_time)
		{
			if( mItemType == Type_Item.Gold )
			{
				Global.CurrentGameResult.GoldItemPlus(ingameItem.ID);
			}
            else if (mItemType == Type_Item.ScoreJewel)
            { 
                Global.CurrentGameResult.ScoreItemPlus(ingameItem.ID);
            }
            else if (mItemType == Type_Item.SpecailBall)
            {
                if (false == Global.GetPlayerActor().IsMode_Riding())
                {
                    USpecialGauge gauge = display_object.GetComponent<USpecialGauge>();
                    if (null != gauge)
                    {
                        // Each point of Get_Value raises the gauge one step. Nothing is added
                        // while the player is riding.
                        for (int i = 0; i < ingameItem.Get_Value; i++)
                        {
                            gauge.IncreaseGauge();
                        }
                    }
                }
            }
            else if (mItemType == Type_Item.SummonKey)
            {
                Global.CurrentGameResult.AddKeyCount();
            }
            else if (mItemType == Type_Item.Event_Bubble)
            {
                Global.CurrentGameResult.AddEventItem();
            }
			else
			{
				// Any type not matched above is counted as a rune, passing its raw item type, and
				// the rune box sprite is closed again.
				Global.CurrentGameResult.RunePlue(ingameItem.Item_Type);

				// A missing UI root or rune box only skips the sprite; the pickup still ends below.
				GameObject go = GameObject.Find( "UIGameRoot" );
				GameObject box = Global.GetChildObject( go, "Rune" );

				UISprite sprite = null != box ? box.GetComponent<UISprite>() : null;
				if( null != sprite )
				{
					sprite.spriteName = "ShopBox1";
				}
			}

			bPlay = false;

			GameParticleManager.Instance.Despawn( gameObject );
		}
		else
        {
			// During flight, this sets the rune box sprite back to open if something changed it.
			// It returns early when the UI root or rune box is missing.
			if( mItemType != Type_Item.Gold && mItemType != Type_Item.ScoreJewel && mItemType != Type_Item.SpecailBall )
            { 

                GameObject go = GameObject.Find( "UIGameRoot" );
                if( null == go )
                {
                    return;
                }
                
                GameObject box = Global.GetChildObject( go, "Rune" );
                if( null == box )
                {
                    return;
                }
                
                UISprite sprite = box.GetComponent<UISprite>();
                if( null != sprite )
                {
                    if( false == sprite.spriteName.Equals("ShopBox1_open") )
                    {

                        sprite.spriteName = "ShopBox1_open";
                    }
                }
            }
        }
	}

	public void Init( DBC_Attribute_IngameItem item )
	{
		ingameItem = item;

		mItemType = (Type_Item)item.Item_Type;

		bPlay = true;

		GameObject go = GameObject.Find( "UIGameRoot" );
		if( null == go )
		{
			return;
		}

		string find_obj = string.Empty;

		// Target children: Gold, Score, SpecialGauge, Portrait for keys and event bubbles, and
		// Rune for every other type.
		if( mItemType == Type_Item.Gold )
		{	
			find_obj = "Gold";
		}
        else if (mItemType == Type_Item.ScoreJewel)
        {
            find_obj = "Score";
        }
        else if (mItemType == Type_Item.SpecailBall)
        {
            find_obj = "SpecialGauge";
        }
        else if (mItemType == Type_Item.SummonKey ||
                 mItemType == Type_Item.Event_Bubble)
        {
            find_obj = "Portrait";
        }
		else
		{
			find_obj = "Rune";
		}

		GameObject obj =Global.GetChildObject( go, find_obj );
		if( null == obj )
		{
			return;
		}

		display_object = obj;

		// 룬 아이콘 펼쳐지게
		if( mItemType != Type_Item.Gold && mItemType != Type_Item.ScoreJewel && mItemType != Type_Item.SpecailBall && 
            mItemType != Type_Item.SummonKey && mItemType != Type_Item.Event_Bubble )
		{
			UISprite sprite = obj.GetComponent<UISprite>();
			if( null != sprite )
			{
				sprite.spriteName = "ShopBox1_open";
			}
		}
		else
		{
			// A special ball flies to the gauge's gold-effect anchor when there is one;
			// display_object stays as the gauge itself for IncreaseGauge.
			if( mItemType == Type_Item.SpecailBall )
			{
				USpecialGauge gauge = obj.GetComponent<USpecialGauge>();
				if( null != gauge )
				{
					GameObject go2 = gauge.GetEmpty();
					if( null != go2 )
					{
						obj = go2;
					}
				}
			}
		}

		play_time = 0;
		// The start point is wherever the effect was placed before Init. The end point is read
		// once, so a HUD element that moves later is not followed.
		src_position = transform.position;
		dst_position = obj.transform.position;
	}

	// Update is called once per frame
	void Update () 
	{
		PlayEffect();
	}
}
