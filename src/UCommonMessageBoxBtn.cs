/*
 * Hides the box it belongs to and reports the click to its Receive, with IsOk marking an OK
 * button. A background click is ignored unless the box is the timed kind.
 */
using UnityEngine;

public class UCommonMessageBoxBtn : MonoBehaviour
{
    public bool IsBackGround = false;
    public bool IsOk = false;
    public GameObject parentControl;

    private void Start()
    {
        if (parentControl == null)
        {
            parentControl = gameObject.transform.parent.gameObject;
        }
    }

    void OnClick()
    {
        if (parentControl != null)
        {
            UCommonMessageBoxTypeA msg = parentControl.GetComponent<UCommonMessageBoxTypeA>();

            if(IsBackGround && msg.MsgType != UCommonMessageBoxTypeA.eMessageType.Message_NON)
                return;

            NGUITools.SetActive(parentControl, false);

            if (msg != null)
            {
                msg.Receive(IsOk);
            }
        }

    }
}
