using UnityEngine;

/// <summary>
/// Hostage that rides a dummy. A body shot kills it at once, and only head shots use up HP, which
/// counts as a rescue.
/// </summary>
public class RescueActor : GameActor
{
    public override void InitializeFSM()
    {
        _MyStateMachine.Unregister();
        _MyStateMachine.SetOwner(this);

        _MyStateMachine.Configure(new StateMoveInAir(), eState.STAND);   // Stand 공중 대기
        _MyStateMachine.Configure(new StateMoveInGround(), eState.RUN);   // Run 지상 이동
        _MyStateMachine.Configure(new StateLanding(), eState.LANDING);   // Landing State
        _MyStateMachine.Configure(new StateRescue(), eState.DISAPPEARGOOD);
        _MyStateMachine.Configure(new StateCry(), eState.DIE);
        _MyStateMachine.Configure(new StateNothing(), eState.NONE);
        _MyStateMachine.Configure(new StateRescueDisappear(), eState.DISAPPEAR);
    }
    public override void InitActor()
    {
        InitializeFSM();
        // Scale is applied uniformly from one NPC data value on every init.
        gameObject.transform.localScale = new Vector3(_Attribute.PrefabScale, _Attribute.PrefabScale, _Attribute.PrefabScale);
        _MyAnimator = gameObject.GetComponent<Animator>();
        bDie = false;
        bRescue = false;
        IsEditorMode = false;
        
        MaxHP = _Attribute.MaxHP;

        if (SpawnData != null)
            MaxHP += SpawnData.HP_Add_Value;

        HP = MaxHP;
        _OrgAnimSpeed = _MyAnimator.speed;
        IsVisible = true;

        // Move Dummy 잡기
        if (null == GamePoolManager.Instance.MainPool)
            return;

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
                start_pos.x = mCamera.position.x + 3;
                _MyAnimator.SetFloat("Dir", 1f);
            }

            // Dummy 는 좌우만 움직인다. 
            dummy_animator.speed = 1f;
            dummy_animator.SetBool("Move", true);

            Move_Dummy.transform.position = start_pos;
            // Transform의 상대 관계를 형성해 준다. 
            gameObject.transform.Rotate(new Vector3 (0f, 180f, 0f));
            gameObject.transform.position = start_pos;
            gameObject.transform.parent = Move_Dummy.transform;
        }

        // FSM 을 강제로 스킵할일 있는 케이스는 없으므로 false 다.
        bSkipFSM = false;
        bStopAni = false;

        _KnockbackDuration = 0;

        // STAND is entered even if the dummy spawn failed.
        ApplyState(eState.STAND, 0);
    }

    protected override void Update()
    {
        // StateManager_Template를 구현한 반드시 FSM StateManager에서 주기적으로 구동 시켜 줘야 하는 Update다.
        if (!IsEditorMode && !bStopAni)
            _MyStateMachine.Update();

        // 시체애니 실행시각이 되면 플레이
        if (0 != deadDelayTime && deadDelayTime <= Time.time)
        {
            // The time is cleared before playing, so the cry animation plays once per scheduled
            // time; a value of 0 means nothing is scheduled.
            deadDelayTime = 0;
            PlayCryAnimation();
        }
    }

    public override void ApplyDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
    {
        // Dead State이면서 hit에서 벗어날때도 있으니깐 따로처리
        if (IsInvoking("EndHit"))
        {
            // A pending EndHit is cancelled first, even for hits that are ignored below, so a
            // queued return to Stand cannot override death.
            CancelInvoke("EndHit");
        }

        // 이미 Die 했습니다.
        if (GetCurrentState() == eState.DIE)
            return;

        // HEAD SHOT이 아님
        if (!bHead)
        {
            // FSM Die
            ApplyState(eState.DIE, 0);

            // Parent 관계를 초기화 한다. 
            gameObject.transform.parent = GamePoolManager.Instance.MainPool.transform;

            // Dummy 가 존재하면 제거 한다.
            if (null != Move_Dummy)
            {
                GamePoolManager.Instance.MainPool.Despawn(Move_Dummy.transform);
                Move_Dummy = null;
            }

            return;
        }

        // 체력 감소.
        HP = HP - (int)(Dmg);
        // Call is Damage ...
        base.ApplyDamage(Dmg, dmgPos, bHead);
        if (HP <= 0)
        {
            Global.GetPlayerActor().OnKill(this);
            gameObject.transform.parent = GamePoolManager.Instance.MainPool.transform;

            // FSM : Landing -> Die
            ApplyState(eState.LANDING, 0);

            //  Burn Effect
            Quaternion paper_rot = Quaternion.identity;
            paper_rot.eulerAngles = new Vector3(-90f, 0f, 0f);

            Vector3 paper_pos = gameObject.transform.position;
            paper_pos.y = paper_pos.y + 0.5f;

            // The burn effect is spawned half a unit above the hostage, turned -90 degrees about
            // X.
            GameParticleManager.Instance.Spawn(_Attribute.DeathEffect, paper_pos, paper_rot);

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
                Invoke("EndHit", 0.2f);
            }
        }
    }

    protected override void HandleEndHit()
    {
        ApplyAni(eMecanimState.Stand);
    }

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

    /// <summary>
    /// Ending a hit returns the hostage to the Stand animation rather than Move.
    /// </summary>
    protected override void EndHit()
    {
        HandleEndHit();
    }
    #endregion
    // Set once the actor died or was rescued.
    public bool bDie = false;
    public bool bRescue = false;
    // Time the corpse's cry animation plays; 0 when none is scheduled.
    public float deadDelayTime = 0f;

    // The corpse lies in its death pose.
    void PlayCryAnimation()
    {
        ApplyAni(eMecanimState.Die);
    }
}
