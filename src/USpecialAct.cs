/*
 * Hides its SelectSpriteObject as soon as the component awakens.
 */
using UnityEngine;

public class USpecialAct : MonoBehaviour
{
	public GameObject SelectSpriteObject;

	private void Awake()
	{
		Init();
	}

	void Update()
	{
	}
	
	void Init()
	{
		NGUITools.SetActive(SelectSpriteObject, false);
	}
}
