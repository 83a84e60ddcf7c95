using UnityEngine;

/// <summary>
/// Hostage that rides a dummy. A body shot kills it at once, and only head shots use up HP, which
/// counts as a rescue.
/// </summary>
public class RescueActor : GameActor
{
    public override void ࠀ()
    {
        ࢽ.Unregister();
        ࢽ.SetOwner(this);

        ࢽ.Configure(new StateMoveInAir(), eState.STAND);   // Stand 공중 대기
        ࢽ.Configure(new StateMoveInGround(), eState.RUN);   // Run 지상 이동
        ࢽ.Configure(new StateLanding(), eState.LANDING);   // Landing State
        ࢽ.Configure(new StateRescue(), eState.DISAPPEARGOOD);
        ࢽ.Configure(new StateCry(), eState.DIE);
        ࢽ.Configure(new StateNothing(), eState.NONE);
        ࢽ.Configure(new StateRescueDisappear(), eState.DISAPPEAR);
    }
    public override void ࢵ()
    {
        ࠀ();
        // Scale is applied uniformly from one NPC data value on every init.
        gameObject.transform.localScale = new Vector3(NPCData.gkl, NPCData.gkl, NPCData.gkl);
        animator = gameObject.GetComponent<Animator>();
        bDie = false;
        bRescue = false;
        IsEditorMode = false;
        
        MaxHP = NPCData.gke;

        if (stageBuffData != null)
            MaxHP += stageBuffData.gkx;

        Current_HP = MaxHP;
        mAnimationSpeed = animator.speed;
        gli = true;

        // Move Dummy 잡기
        if (null == GamePoolManager.Instance.PoolManager)
            return;

        Transform t = GamePoolManager.Instance.PoolManager.Spawn("Dummy");

        if (null != t)
        {
            Move_Dummy = t.gameObject;

            Animator dummy_animator = Move_Dummy.GetComponent<Animator>();

            MoveCamera mCamera = Camera.main.GetComponent<MoveCamera>();

            Vector3 start_pos = GameStageManager.Instance.RoomManager.dbu();

            // 랜덤하게 위치가 정해 진다. 
            int rand_value = Random.Range(0, 2);

            // Move Dummy의 방향을 정해 준다.
            if (rand_value == 0)
            {
                dummy_animator.SetFloat("Dir", -1f);
                animator.SetFloat("Dir", -1f);
            }
            else
            {
                dummy_animator.SetFloat("Dir", 1f);
                start_pos.x = mCamera.position.x + 3;
                animator.SetFloat("Dir", 1f);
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

        bij = 0;

        // STAND is entered even if the dummy spawn failed.
        __n837e1a43fad6e513ba425855(eState.STAND, 0);
    }

    protected override void Update()
    {
        // StateManager_Template를 구현한 반드시 FSM StateManager에서 주기적으로 구동 시켜 줘야 하는 Update다.
        if (!IsEditorMode && !bStopAni)
            ࢽ.Update();

        // 시체애니 실행시각이 되면 플레이
        if (0 != deadDelayTime && deadDelayTime <= Time.time)
        {
            // The time is cleared before playing, so the cry animation plays once per scheduled
            // time; a value of 0 means nothing is scheduled.
            deadDelayTime = 0;
            PlayCryAnimation();
        }
    }

    public override void __nbe37883d1819c6cda6548162(float Dmg, Vector3 dmgPos, bool bHead = false)
    {
        // Dead State이면서 hit에서 벗어날때도 있으니깐 따로처리
        if (IsInvoking("EndHit"))
        {
            // A pending EndHit is cancelled first, even for hits that are ignored below, so a
            // queued return to Stand cannot override death.
            CancelInvoke("EndHit");
        }

        // 이미 Die 했습니다.
        if (ࢭ() == eState.DIE)
            return;

        // HEAD SHOT이 아님
        if (!bHead)
        {
            // FSM Die
            __n837e1a43fad6e513ba425855(eState.DIE, 0);

            // Parent 관계를 초기화 한다. 
            gameObject.transform.parent = GamePoolManager.Instance.mEffectList.transform;

            // Dummy 가 존재하면 제거 한다.
            if (null != Move_Dummy)
            {
                GamePoolManager.Instance.PoolManager.Despawn(Move_Dummy.transform);
                Move_Dummy = null;
            }

            return;
        }

        // 체력 감소.
        Current_HP = Current_HP - (int)(Dmg);
        // Call is Damage ...
        base.__nbe37883d1819c6cda6548162(Dmg, dmgPos, bHead);
        if (Current_HP <= 0)
        {
            Global.GetPlayerActor().ࡺ(this);
            gameObject.transform.parent = GamePoolManager.Instance.mEffectList.transform;

            // FSM : Landing -> Die
            __n837e1a43fad6e513ba425855(eState.LANDING, 0);

            //  Burn Effect
            Quaternion paper_rot = Quaternion.identity;
            paper_rot.eulerAngles = new Vector3(-90f, 0f, 0f);

            Vector3 paper_pos = gameObject.transform.position;
            paper_pos.y = paper_pos.y + 0.5f;

            // The burn effect is spawned half a unit above the hostage, turned -90 degrees about
            // X.
            GameParticleManager.Instance.ࠤ(NPCData.ࣇ, paper_pos, paper_rot);

            // Dummy 가 존재하면 제거 한다.
            if (null != Move_Dummy)
            {
                GamePoolManager.Instance.PoolManager.Despawn(Move_Dummy.transform);
                Move_Dummy = null;
            }


        }
        else
        {
            // Hit Effect
            if (null != animator)
            {
                pAni(eMecanimState.Hit);

                // 일정 시간이 지나면 다시 Move 상태로 전환. 
                Invoke("EndHit", 0.2f);
            }
        }
    }

    protected override void __n7ef525cedd2bf926bec5d43a()
    {
        pAni(eMecanimState.Stand);
    }

    public override void OnSlow(int slowRatio, bool bFilpping = true)
    {
        
    }

    #region Implements Interface
    public override void InitializeFSM()
    {
        ࠀ();
    }

    public override void Init() { ࢵ(); }

    public override void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
    {
        // 데미지 처리
        __nbe37883d1819c6cda6548162(Dmg, dmgPos, bHead);
    }

    /// <summary>
    /// Ending a hit returns the hostage to the Stand animation rather than Move.
    /// </summary>
    protected override void EndHit()
    {
        __n7ef525cedd2bf926bec5d43a();
    }
    #endregion
}
