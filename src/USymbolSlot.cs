using UnityEngine;

/// <summary>
/// Empty slot component that holds no state or behaviour.
/// </summary>
public class USymbolSlot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
			}
	
	// Update is called once per frame
	void Update () {
	
		}
	
	
	
}
