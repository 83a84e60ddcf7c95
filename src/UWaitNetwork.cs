/*
 * Spins the child sprite named SpriteLoop about its z axis every frame, once Start has looked it
 * up.
 */
using UnityEngine;

public class UWaitNetwork : MonoBehaviour
{	
	private UISprite            m_cSprite_LOOP          = null;
	
	/// <summary>
	/// Degrees per second: scaled by Time.deltaTime, 360 gives one full turn each second.
	/// </summary>
	private float               m_fLOOPSpeed            = 360.0f;
	
	public UWaitNetwork()
	{

	}

	private void Init()	
	{
		UISprite[] sprite_list = GetComponentsInChildren<UISprite>(true);
		foreach( UISprite element in sprite_list )
		{		
			if( element.name == "SpriteLoop" )
			{
				m_cSprite_LOOP = element;
				break;
			}
		}
	}

	private void UpdateLoop()
	{
		// If no child is named SpriteLoop this stays null and nothing spins.
		if( null == m_cSprite_LOOP )
		{
			return;
		}

		m_cSprite_LOOP.gameObject.transform.Rotate( 0, 0, -m_fLOOPSpeed * Time.deltaTime);
	}	

	private void Start ()
	{
		Init();
	}
	
	private void Update ()
	{
		UpdateLoop();		
	}
}
