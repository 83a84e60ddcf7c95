// Payload of an actor animation event: a sound or effect name and the object it is attached to.
using UnityEngine;

public class AnimEvents
{
	public enum MethodValueType
	{
		STRING
	}

	public MethodValueType ValueType;
	public string MethodValue;
	public GameObject AttachedObject;
}
