/*
 * Shows an artifact attribute's base and item icons on two child sprites, which Awake finds by
 * object name.
 */
using UnityEngine;

public class USymbolRate : MonoBehaviour {
   	private UISprite _BG;
    private UISprite _ItemSprite;
	
	private void Init()
    {
        UISprite[] listSprite = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < listSprite.Length; ++i)
        {
            var name = listSprite[i].name;

            switch (name)
            {
                case "ItemBackSprite": _BG = listSprite[i]; break;
                case "ItemSprite": _ItemSprite = listSprite[i]; break;
            }
        }
    }

    void Awake()
    {
        Init();
    }

	void Start () {
	
			}
	
	

	// Update is called once per frame
	void Update () {
	
		}
	
	
	public void SetInfo(DBC_Attribute_Artifact attributeSymbol)
	{
   	 // A null attribute leaves both sprites showing whatever they showed before.
   	 if(attributeSymbol !=null)
   	 {
    Global.SetSpriteName(_BG, attributeSymbol.Icon_Base);
    Global.SetSpriteName(_ItemSprite, attributeSymbol.Icon);
    	}
   		}
   		}
