using UnityEngine;

public class EffectLifeWarning : EffectBase {

    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Follows mPickPosition every frame, so whoever sets it controls where the warning shows.
        transform.position = mPickPosition + new Vector3(0f, 0f, 0f);
	}
    
}
