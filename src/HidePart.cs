/*
 * Turns the SkinnedMeshRenderer on this object on or off; SetMeshRender forwards to
 * ApplyMeshRender, which does nothing when there is none.
 */
using UnityEngine;

public class HidePart : MonoBehaviour
{
    public void ApplyMeshRender(bool bEnable)
    {
        SkinnedMeshRenderer body_meshRenderer = GetComponent<SkinnedMeshRenderer>();
        if (null == body_meshRenderer)
            return;

        body_meshRenderer.enabled = bEnable;
    }

    public void SetMeshRender(bool bEnable)
    {
        ApplyMeshRender(bEnable);
    }
};
