/*
 * Fills one row of an artifact selection list with the artifact's grade, name, count and icons,
 * and passes clicks back to the list that owns the row. Awake runs Init, which caches child labels
 * and sprites by object name and sets the select button's text, so SetInfo must come after Awake.
 * SetInfo stores the owner even when data is null, but then returns early, leaving _srvArtifact
 * unset, so OnSelect does nothing.
 */
using UnityEngine;

public class USymbolMolderSelectListItem : MonoBehaviour
{
    public GameObject EquipSpriteObject;

   	private USymbolMolderSelectList _owner;
    private ClientArtifactData _srvArtifact;
 
 	private UILabel _NameLabel;
    private UILabel _gradeLabel;
    private UILabel _countLabel;

	private UISprite _BG;
    private UISprite _itemSprite;

	private void Init()
    {
        UILabel[] listLabel = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < listLabel.Length; ++i)
        {
            var name = listLabel[i].name;

            switch (name)
            {
                case "SelectButtonLabel": listLabel[i].text = Global.GetUIText(Type_UIText.ARTIFACT_BUTTON_01); break;
                // The child named GradeLabel is cached as _NameLabel and later gets the grade
                // text, while ItemNameLabel becomes _gradeLabel and gets the artifact's name.
                case "GradeLabel": _NameLabel = listLabel[i]; break;
                case "ItemNameLabel": _gradeLabel = listLabel[i]; break;
                case "ItemCountLabel" : _countLabel =listLabel[i]; break;
            }
        }

        UISprite[] listSprite = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < listSprite.Length; ++i)
        {
            var name = listSprite[i].name;

            switch (name)
            {
                case "BG": _BG = listSprite[i]; break;
                case "ItemSprite": _itemSprite = listSprite[i]; break;
            }
        }
    }

    void Awake()
    {
        Init();

		}
	void Start () {
	
			}
	
	void Update () {
	
			}
	public void SetInfo(ClientArtifactData data ,USymbolMolderSelectList owner)
    {   	
   		this._owner = owner;
   		if(data==null)
   		{
   			return;
   			}
		this._srvArtifact = data;

		DBC_Type_ArtifactGrade grade = DBC_Type_ArtifactGrade.GetById(this._srvArtifact.ArtifactAttribute.Grade);
		if(grade != null)
		{
			Global.SetLabelText(this._NameLabel, string.Format( Global.GetUIText(Type_UIText.ARTIFACT_TEXT_39), grade.Name ));
		}

		// When ArtifactData is null or empty the count label is blanked; with three entries it
		// shows "3".
		if(this._srvArtifact.ArtifactData != null && this._srvArtifact.ArtifactData.Count>0)
		{
			Global.SetLabelText(this._countLabel, this._srvArtifact.ArtifactData.Count.ToString());
		} else
		{
			Global.SetLabelText(this._countLabel, string.Empty);
		}

		Global.SetLabelText(this._gradeLabel, this._srvArtifact.ArtifactAttribute.Name_Eng);

   		Global.SetSpriteName(this._BG, this._srvArtifact.ArtifactAttribute.Icon_Base);
   		Global.SetSpriteName(this._itemSprite, this._srvArtifact.ArtifactAttribute.Icon);

		bool artEquipCheck = false;
   	// Slots holding ID 0 are skipped; the marker shows if any slot's ID matches, and the scan does
   	// not stop at the first match.
   	for(int i = 0; i < Global.CurrentPlayerInfo.artifact.SlotList.Count; ++i)
   	{
   		if(Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID > 0)
   		{
   			if(this._srvArtifact.ArtifactAttribute.ID == Global.CurrentPlayerInfo.artifact.SlotList[i].ArtifactID)
	   		{
	   			artEquipCheck = true;
	   			}
	   		}
   		}

		if(artEquipCheck)
		{
			NGUITools.SetActive(EquipSpriteObject, true);
			} else
		{
			NGUITools.SetActive(EquipSpriteObject, false);
			}
		}

    public void OnSelect()
    {
    	// Only a row whose SetInfo received non-null data forwards the selection.
    	if (this._srvArtifact == null)
    	{
    		return;
    	}
    	_owner.OnSelectItem(this._srvArtifact);
    }
}
