/*
 * Marker component that FenceActor looks up to find the pieces it toggles.
 */
using UnityEngine;

public class FencePart : MonoBehaviour
{
    public bool bUpPart = false;
}
