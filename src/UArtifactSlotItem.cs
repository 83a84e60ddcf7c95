/*
 * Shows the artifact equipped in the player's slot number SlotIndex, or an empty frame when there
 * is none. The slot is filled once, when the object starts.
 */
using UnityEngine;

public class UArtifactSlotItem : MonoBehaviour 
{
	public UISprite ItemSprite;
	public UISprite ItemBGSprite;
	public int      SlotIndex;
	private void Start ()
	{
        Init();
	}
    private void Update()
    {
    }

  	public void SetInfo ()
	{
        // A missing slot record and an ArtifactID of 0 both count as an empty slot. Either one
        // clears the icon and shows the default background.
        Protocol.ArtifactSlotData slotData =  Global.CurrentPlayerInfo.GetArtifactSlotData(SlotIndex);
        if (null == slotData || slotData.ArtifactID == 0)
        {
            Global.SetSpriteName(ItemSprite, string.Empty);
            Global.SetSpriteName(ItemBGSprite, "Icon_CHWD_BG_L01");

        }
        else if (slotData.ArtifactID != 0)
        {
            DBC_Attribute_Artifact atr =  DBC_Attribute_Artifact.GetById(slotData.ArtifactID);

            // An artifact ID with no table row leaves both sprites as they were.
            if (null != atr)
            {
                Global.SetSpriteName(ItemSprite, atr.Icon);
                Global.SetSpriteName(ItemBGSprite, atr.Icon_Base);
            }
                        
        }
    }

  	public void Init ()
	{
        SetInfo();
	}
}
