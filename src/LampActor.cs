using UnityEngine;

/// <summary>
/// Drives the lamp's "Knock" animator flag for the room that owns it.
/// </summary>
public class LampActor : MonoBehaviour
{
    private Animator anim;

    // Use this for initialization
    void Start()
    {
        Init();
    }
    private void Init()
    {
        anim = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// anim is set in Start, so calling this before Start has run has no animator to use.
    /// </summary>
    public void OnKnock()
    {
        anim.SetBool("Knock", true);
    }
    public void OnIdle()
    {
        anim.SetBool("Knock", false);
    }
}
