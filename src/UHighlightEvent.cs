/*
 * Spawns a copy of Highlight_Effect on the given object, parented to it so it follows, and
 * destroys the copy after three seconds.
 */
using UnityEngine;

public class UHighlightEvent : MonoBehaviour {

	public GameObject Highlight_Effect;

	void Create_Eff(GameObject parent_obj)
	{
		GameObject clone = (GameObject) Instantiate(Highlight_Effect);

		//  생성시 위치 조정
		clone.transform.position = parent_obj.transform.position;

		clone.transform.parent = parent_obj.transform;

		Destroy( clone, 3.0f );
	}

	public void OnStartEvent(GameObject parent_obj)
	{
		Create_Eff(parent_obj);
	}
}
