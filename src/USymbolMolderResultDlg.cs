/*
 * Shows the outcome of a symbol combine after a short suspense. Each time it is enabled, it resets
 * to a waiting message. ResultEnchant stores the outcome in fields and uses Invoke to schedule
 * ResultDelay after 2 seconds, which reveals success or failure, and CloseDelay after 4 seconds,
 * which hides the dialog. Meanwhile Update spins a loop sprite every frame.
 */
#pragma warning disable 1591

using UnityEngine;

public class USymbolMolderResultDlg : MonoBehaviour 
{
	public GameObject DelayMessageLabelObject = null;
	public GameObject ResultSuccesObject = null;
	public GameObject ResultItemSpriteObject = null;
	public GameObject ResultFailDescLabelObject = null;
	public GameObject LoopSpriteObject = null;
	
	/// <summary>
	/// Degrees per second, scaled by Time.deltaTime, so one full turn takes 360 / 72 = 5 seconds.
	/// </summary>
	float rotateSpeed = 72;
	
	bool IsResult = false;
	bool IsEnchant = false;
	int AttributeID = 0;
	int Quality = 0;

	private UISprite _spriteitem = null;
	private UILabel _labeldery = null;
	private UILabel _labelitemname = null;
	private UILabel _labelgrade = null;

	void Awake() {Init();}
	void Start() {ShowDelayMessage();}
	void EffectUpdate() {RotateLoopSprite();}
	void Update() {UpdateLoop();}
	/// <summary>
	/// The widgets set by a previous result stay as they were while hidden, so each showing starts
	/// again from the delay message alone.
	/// </summary>
	void OnEnable() {ResetResultView();}


	private void ShowDelayMessage()
	{
		NGUITools.SetActive( DelayMessageLabelObject, true );
	}

	private void RotateLoopSprite()
	{
		if (null == LoopSpriteObject)
		{
			return;
		}
		LoopSpriteObject.transform.Rotate(0f, 0f, -rotateSpeed * Time.deltaTime);
	}

	private void UpdateLoop()
	{
		RotateLoopSprite();
	}

	private void ResetResultView()
	{
		NGUITools.SetActive( DelayMessageLabelObject, true );
		NGUITools.SetActive( ResultItemSpriteObject, false );
		NGUITools.SetActive( ResultSuccesObject, false );
		NGUITools.SetActive( ResultFailDescLabelObject, false );
	}

	private void Init()
	{
		var Labels = GetComponentsInChildren<UILabel>( true );
		for( int i = 0; i < Labels.Length; i++ )
		{
			var name = Labels[ i ].name;
			switch( name )
			{
			case "DelayMessageLabel":
				Labels[ i ].text = Global.GetUIText( Type_UIText.ARTIFACT_TEXT_41 );
				break;
			case "RatingLabel":
				_labelgrade = Labels[ i ];
				break;
			case "ResultFailDescLabel":
				_labeldery = Labels[ i ];
				break;
			case "ItemNameLabel":
				_labelitemname = Labels[ i ];
				break;
			default:
				break;
			}
		}

		var Sprites = GetComponentsInChildren<UISprite>( true );
		for( int i = 0; i < Sprites.Length; i++ )
		{
			var name = Sprites[ i ].name;
			switch( name )
			{
			case "ResultItemSprite":
				_spriteitem = Sprites[ i ];
				break;
			default:
				break;
			}
		}
	}
	
	public void OnClose()
	{
		NGUITools.SetActive( gameObject, false );
	}

	/// <summary>
	/// The arguments are stored in fields because Invoke calls the delayed methods by name with no
	/// arguments. The sound plays at once, while the visible result waits 2 seconds.
	/// </summary>
	public void ResultEnchant( bool isSuccess, bool isEnchant, int attributeId, int quality )
	{
		IsResult = isSuccess;
		IsEnchant = isEnchant;
		AttributeID = attributeId;
		Quality = quality;

		Invoke( "ResultDelay", 2f );
		Invoke( "CloseDelay", 4f );

		if( isSuccess == true )
			GameSoundManager.Instance.PlaySFX( "UI_Enchant_Success", false );
		else
			GameSoundManager.Instance.PlaySFX( "UI_Enchant_Fail", false );
	}

	private string GradeOption( DBC_Attribute_Artifact data )
	{
		var type = DBC_Type_ArtifactGrade.GetById( data.Grade );
		if( type != null )
		{
			return type.Name;
		}

		return string.Empty;
	}
	
	/// <summary>
	/// On success the attribute is looked up by the stored ID, and if no row is found nothing
	/// changes and the delay message stays up. On failure the item sprite shows "icon_none", and
	/// the text depends on IsEnchant. When IsEnchant is false, ARTIFACT_TEXT_40 is filled with
	/// Quality.
	/// </summary>
	private void ResultDelay()
	{
		if( IsResult == true )
		{
			DBC_Attribute_Artifact attribute = DBC_Attribute_Artifact.GetById( AttributeID );
			if( attribute != null )
			{
				NGUITools.SetActive( ResultSuccesObject, true );
				NGUITools.SetActive( ResultItemSpriteObject, true );
				NGUITools.SetActive( ResultFailDescLabelObject, false );
				NGUITools.SetActive( DelayMessageLabelObject, false );
				
				Global.SetSpriteName( _spriteitem, attribute.Icon );
				Global.SetLabelText( _labelitemname, string.Format("'{0}'", attribute.Name_Eng ) );
				// The grade template is filled with the grade's name from GradeOption, which is
				// empty when the grade id has no type row.
				Global.SetLabelText( _labelgrade, string.Format( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_39 ), GradeOption( attribute ) ) );
			}
		}
		else
		{
			NGUITools.SetActive( DelayMessageLabelObject, false );
			NGUITools.SetActive( ResultSuccesObject, false );
			NGUITools.SetActive( ResultItemSpriteObject, true );
			NGUITools.SetActive( ResultFailDescLabelObject, true );

			Global.SetSpriteName( _spriteitem, "icon_none" );
			
			if( IsEnchant == true )
			{
				string str = string.Format( Global.GetUIText( Type_UIText.UI_TEXT_72 ) );
				Global.SetLabelText( _labeldery, str );
			}
			else
			{
				string str = string.Format( Global.GetUIText( Type_UIText.ARTIFACT_TEXT_40 ), Quality );
				Global.SetLabelText( _labeldery, str );
			}
		}
	}

	/// <summary>
	/// Clears the stored ID and quality before hiding. IsResult and IsEnchant are overwritten by
	/// the next ResultEnchant.
	/// </summary>
	private void CloseDelay()
	{
		AttributeID = 0;
		Quality = 0;
		NGUITools.SetActive( gameObject, false );
	}
}
