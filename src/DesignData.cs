// The component on the Resources/DesignData prefab: the design table database Global.LoadDesignTable opens.
using UnityEngine;

public class DesignData : MonoBehaviour
{
	public TextAsset DatabaseFile;
	public string Password;
}
