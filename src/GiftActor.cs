using UnityEngine;

/// <summary>
/// Gift target that floats on a pooled "Dummy" carrier and dies from any hit that drains its HP; it
/// has no move or attack states.
/// </summary>
public class GiftActor : GameActor
{
    public override void InitializeFSM()
    {
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);

        // STAND uses the in-air move state because the gift rides the dummy instead of walking.
        _MyStateMachine.Configure(new StateMoveInAir(), eState.STAND);   // Stand 공중 대기
        _MyStateMachine.Configure(new StateGoldDie(), eState.DIE);
        _MyStateMachine.Configure(new StateNothing(), eState.NONE);
        _MyStateMachine.Configure(new StateRescueDisappear(), eState.DISAPPEAR);
    }
    public override void InitActor()
    {
        InitializeFSM();
        _MyAnimator = gameObject.GetComponent<Animator>();
        bDie = false;
        bRescue = false;
        IsEditorMode = false;

        // HP is rebuilt from NPC data on every init, so a pooled gift never keeps damage from an
        // earlier life.
        MaxHP = _Attribute.MaxHP;
        Skill_Shot_Count = 0;
        m_Copy_Duration = 0f;
        _CopyEffect = null;
        bStopAni = false;
        m_IsInvincible = false;

        if (SpawnData != null)
            MaxHP += SpawnData.HP_Add_Value;

        HP = MaxHP;
        _OrgAnimSpeed = _MyAnimator.speed;
        IsVisible = true;

        // Move Dummy 잡기
        if (null == GamePoolManager.Instance.MainPool)
            return;

        // When the pool returns null the gift stays unparented at its current position and still
        // enters STAND below.
        Transform t = GamePoolManager.Instance.MainPool.Spawn("Dummy");

        if (null != t)
        {
            Move_Dummy = t.gameObject;

            Animator dummy_animator = Move_Dummy.GetComponent<Animator>();

            MoveCamera mCamera = Camera.main.GetComponent<MoveCamera>();

            Vector3 start_pos = GameStageManager.Instance.GetRoomManager.GetRandomOutPos();

            // 랜덤하게 위치가 정해 진다. 
            int rand_value = Random.Range(0, 2);

            // Move Dummy의 방향을 정해 준다.
            if (rand_value == 0)
            {
                dummy_animator.SetFloat("Dir", -1f);
                _MyAnimator.SetFloat("Dir", -1f);
            }
            else
            {
                dummy_animator.SetFloat("Dir", 1f);
                // Only the right-moving case shifts the start point, to 3 units right of the
                // camera; the left case keeps the room position.
                start_pos.x = mCamera.position.x + 3;
                _MyAnimator.SetFloat("Dir", 1f);
            }

            // Dummy 는 좌우만 움직인다. 
            dummy_animator.SetBool("Move", true);

            Move_Dummy.transform.position = start_pos;
            // Transform의 상대 관계를 형성해 준다. 
            gameObject.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            gameObject.transform.position = start_pos;
            // Parenting is done last, after both objects share start_pos, so the gift sits at zero
            // offset on the dummy.
            gameObject.transform.parent = Move_Dummy.transform;
        }

        _KnockbackDuration = 0;

        // FSM 을 강제로 스킵할일 있는 케이스는 없으므로 false 다.
        bSkipFSM = false;

        CreateDropSystem();

        // STAND is entered with arg 0, so timing is left to the state's own default.
        ApplyState(eState.STAND, 0);
        CreateGauge();
    }

    public override void ApplyDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
    {
        // 이미 Dead 했습니다. 
        if (HP <= 0)
        {
            // Extra hits after death are ignored, so the kill is reported and the dummy is
            // despawned only once.
            return;
        }

        // 이미 Die 했습니다.
        if (GetCurrentState() == eState.DIE)
            return;

        // flicker Effect인데 Hit 로 인한 충돌 검사가 발생하면 안됨.
        if (m_IsInvincible)
        {
            // Hits are ignored while flicker is set.
            return;
        }

        // 이전에 맞고 있다가 무적이 걸린경우 
        if (IsInvoking("EndHit"))
        {
            // A pending EndHit is cancelled so that only the timer from the latest hit runs.
            CancelInvoke("EndHit");
        }

        // 체력 감소.
        HP = HP - (int)(Dmg);

        // Call is Damage ...
        base.ApplyDamage(Dmg, dmgPos, bHead);

        if (HP <= 0)
        {
            // The kill is reported to the player before the DIE transition.
            Global.GetPlayerActor().OnKill(this);

            // FSM Die
            ApplyState(eState.DIE, 0);

            // 내 하위에 Effect 배치.
            HandleDrop();

            if (bSkipFSM)
            {
                bSkipFSM = false;
            }

            // Parent 관계를 초기화 한다. 
            gameObject.transform.parent = GamePoolManager.Instance.MainPool.transform;

            // Dummy 가 존재하면 제거 한다.
            if (null != Move_Dummy)
            {
                GamePoolManager.Instance.MainPool.Despawn(Move_Dummy.transform);
                Move_Dummy = null;
            }
        }
        else
        {
            // Hit Effect
            if (null != _MyAnimator)
            {
                ApplyAni(eMecanimState.Hit);

                // 일정 시간이 지나면 다시 Move 상태로 전환. 
                Invoke("EndHit", 0.5f);
            }
        }
    }

    /// <summary>
    /// Slow has no effect on gifts.
    /// </summary>
    public override void OnSlow(int slowRatio, bool bFilpping = true)
    {

    }

    #region Implements Interface

    public override void Init() { InitActor(); }
    public override void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
    {
        // 데미지 처리
        ApplyDamage(Dmg, dmgPos, bHead);
    }
    #endregion
	// Set once the gift died or was rescued.
	public bool bDie = false;
	public bool bRescue = false;
}
