using UnityEngine;

public class FriendActor : GameActor
{
    public FriendActor()
    {
    }
    
    /// <summary>
    /// No states are configured, so the fsm.Update call in Update runs with nothing registered
    /// here.
    /// </summary>
    override public void InitializeFSM()
    {
    }
    override public void Init()
    {
        InitializeFSM();
        // Animator is fetched here and read on the next lines, so a FriendActor prefab needs an
        // Animator or Init throws.
        animator = gameObject.GetComponent<Animator>();
        isGuardBreakRegist = false;
        bIsIndependence = false;
        IsEditorMode = false;

        // HP is copied from gameData, so damage lowers this actor's copy and leaves the shared
        // data unchanged.
        m_iHP = base.gameData.m_iHP;
        m_fModelAniSpeed = animator.speed;
        ApplyAni(eMecanimState.Stand);
        Gold_Effect = true;
        
        // InitFirstScale is skipped when the effect pool is missing; the rest of Init has already
        // run.
        if (null == GamePoolManager.Instance.MainPool)
        {
            return;
        }
        InitFirstScale();
    }
    protected override void Update()
    {
        if (!IsEditorMode)
        {
            _MyStateMachine.Update();
        }
        base.Update();
    }

    public override void OnDamage(float Dmg, UnityEngine.Vector3 dmgPos, bool bHead = false)
    {
        // A dead actor or one in guard break takes no damage, which also keeps the death branch
        // from running twice.
        if (GetCurrentState() == eState.DIE) //	죽은 놈은 더이상 HP 깍지 않는다.
            return;
        else if (isGuardBreak)
            return;

        // A pending EndHit is cancelled so that a new hit restarts the 0.5 second hit window.
        if (IsInvoking("EndHit"))
            CancelInvoke("EndHit");

        // Damage is truncated toward zero; for example, 9.8 removes 9 HP.
        m_iHP -= (int)Dmg;

        // The base handler runs before the death check, so it still sees a hit on the fatal blow.
        base.OnDamage(Dmg, dmgPos, bHead);

        if (m_iHP <= 0)
        {
            // The death is counted before the state changes to DIE; after that, further OnDamage
            // calls return early.
            Global.CurrentGameResult.AddDeadCount(this);

            ApplyState(eState.DIE, 0);
            ApplyAni(eMecanimState.Die);
            OnBossDie();
        }
        else
            if (animator != null)
            {
                ApplyAni(eMecanimState.Hit);
                Invoke("EndHit", 0.5f);
            }
    }
    Animator animator = null;
    bool isGuardBreakRegist = false;
    // Set while a guard break holds the friend; it then takes no damage.
    bool isGuardBreak = false;
    bool bIsIndependence = false;
    // The friend's own health, copied from the game data on Init.
    int m_iHP = 0;
    float m_fModelAniSpeed = 1f;
    Vector3 m_vFirstScale = Vector3.one;

    // Keeps the scale the prefab spawned with.
    void InitFirstScale()
    {
        m_vFirstScale = transform.localScale;
    }

    // A dead friend no longer counts for the boss fight: its colliders go off.
    void OnBossDie()
    {
        SetCollider(false);
    }
}
