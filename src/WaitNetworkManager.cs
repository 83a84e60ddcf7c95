/*
 * Shows a waiting indicator while network requests are pending, counting nested requests. Show
 * raises the count and activates the object; Hide lowers it and hides the object at zero;
 * HideForce resets at once. Instance is found lazily under the Camera object and cached in a
 * static until ReleaseInstance. Update spins the SpriteLoop sprite 360 degrees per second.
 */
using UnityEngine;

public class WaitNetworkManager : UnityEngine.MonoBehaviour
{
    static WaitNetworkManager instance;
	
	int nNetworkWaitCount = 0;
	UISprite LoopImage;
	float RotateSpeed = 360.0f;
	
    public static WaitNetworkManager Instance
    {
        get
        {
            // If the object is not found, null is returned and the search repeats on the next
            // access.
            if (null == instance)
            {
                GameObject camera = GameObject.Find("Camera");
                if (null != camera)
                {
                    GameObject go = Global.FindChildObject(camera, "WaitNetworkUI");
                    
                    if (go != null)
                    {
                        instance = go.GetComponent<WaitNetworkManager>();
                    }
                }
            }
            return instance;
        }
    }

	public void Init()
	{
	}
	
	public void ReleaseInstance()
	{
		instance = null;
	}
	
	public void Show()
	{
		nNetworkWaitCount++;
		
		NGUITools.SetActive( gameObject, true );
	}
		
	private void Clear()
	{
		nNetworkWaitCount = 0;
		NGUITools.SetActive( gameObject, false );
	}
	
	public void Hide()
	{
		nNetworkWaitCount--;
		// Using <= means extra Hide calls reset the count to zero instead of leaving it negative.
		if( nNetworkWaitCount <= 0 )
			Clear();
	}
	
	public void HideForce()
	{
		Clear();
	}
	
	void Start()
	{
		UISprite[] Images = gameObject.GetComponentsInChildren<UISprite>( true );
		foreach( var image in Images )
		{
			if( image.name == "SpriteLoop" )
			{
				LoopImage = image;
				break;
			}
		}
	}
	
	void Update() 
	{
		if( null == LoopImage )
			return;
		
		LoopImage.gameObject.transform.Rotate(0,0,-RotateSpeed * Time.deltaTime);
	}	
	
	public void OnApplicationQuit()
    {
        ReleaseInstance();
    }
}
