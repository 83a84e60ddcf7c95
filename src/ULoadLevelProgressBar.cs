using UnityEngine;

/// <summary>
/// It has no behaviour yet. Awake calls an empty Init and the other methods are empty.
/// </summary>
public class ULoadLevelProgressBar : MonoBehaviour {

	// ------------------------------------------------------
	// Function : Awake
	// Desc     : 여기에서 내부 객체들을 초기화한다.
	// ------------------------------------------------------
	void Awake()
	{
		Init ();
	}
	
	// ------------------------------------------------------
	// Function : Start
	// Desc     : 
	// ------------------------------------------------------
	void Start () {
	
	}
	
	// ------------------------------------------------------
	// Function : Update
	// Desc     : 
	// ------------------------------------------------------
	void Update () {
	
	}
	
	// ------------------------------------------------------
	// Function : Init
	// Desc     : 
	// ------------------------------------------------------
	void Init()
	{
	}	
}
