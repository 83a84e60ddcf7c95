using UnityEngine;

/// <summary>
/// Placeholder behaviour for the score-limit widget; it has no logic of its own.
/// </summary>
public class UScoreLimit : MonoBehaviour {
 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
