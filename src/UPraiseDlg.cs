using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class UPraiseDlg : MonoBehaviour
{
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
