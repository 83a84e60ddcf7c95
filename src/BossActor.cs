/*
 * Runs one boss enemy in a stage. InitializeActor sets HP, spawn pose, scale, the per-step pattern
 * lists and the FSM, then enters SPAWN, or NONE for a second boss. Each FixedUpdate ticks the FSM
 * unless animation is stopped or skipped, removes finished clones, counts down timed stops and
 * runs the transparency fade. Damage goes through OnHit into the Boss_HP setter, which clamps HP,
 * updates the UI and calls CheckPattern; crossing 66% and 33% HP changes the step, restarts the
 * pattern sequence and rolls and scatters loot. SetMoveDir and UpdateMove move the boss along x
 * within the room while it faces the player, and the AnimEvents handlers forward to sound,
 * particles, the current FSM state or queued storm effects.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.Linq;

//보스 캐릭의 종류(공용/전용)에 따라 다른 클래스를 상속받는다.
public class BossActor : MonoBehaviour
{
    //=== UI ===//
    public UBossUI Boss_UI { get; set; }
    //==========//

    //--- Step ---//
    public STEP_INFO eStep;

    /// <summary>
    /// Holds the pattern list for one HP step; the array below is indexed by (int)eStep.
    /// </summary>
    public struct STEP_DATA_INFO                     //보스 시간대별데이터
    {
        public List<DBC_Attribute_BossPattern> Patterns;         //해당 패턴을 사용한다.    
    };

    /// <summary>
    /// One entry per step, filled by MappingTable; GetPattern indexes it with (int)eStep, so the
    /// STEP_INFO values in use must cast to 0, 1 or 2.
    /// </summary>
    private STEP_DATA_INFO[] Step_Datas = new STEP_DATA_INFO[3]; //스텝별로-데이타 셋팅

    public Animator Anim { get; set; }

    //--- Pattern ---//
    protected int Curretn_Pattern;
    public List<Vector3> Attack_Position_List = new List<Vector3>();
    //---------------//
    //--- Property --//
    public DBC_Attribute_Boss Attribute_Boss { get; set; }

    /// <summary>
    /// When true, InitializeActor shifts the spawn x by 2 so two bosses don't overlap, and starts
    /// the FSM in NONE instead of SPAWN.
    /// </summary>
    public bool IsSecondBoss { get; set; }

    protected float HP;
    /// <summary>
    /// The setter clamps to zero and then reports HP/MaxHP to the UI and to CheckPattern. Example:
    /// MaxHP 1000, set to 600, rate 0.6, so the UI shows 0.6 and the boss enters SECOND_STEP.
    /// Setting a negative value stores 0 and gives rate 0, which CheckPattern ignores.
    /// Attribute_Boss must be assigned before any set.
    /// </summary>
    public virtual float Boss_HP
    {
        get
        {
            return HP;
        }
        set
        {
            HP = Mathf.Max(0.0f, value);
            float _rate = Boss_HP / Attribute_Boss.MaxHP;

            UIUpdateHP(_rate);
            // Runs after the UI update, so a step change and its loot drop see the already-clamped
            // HP.
            CheckPattern(_rate);
        }
    }


    public bool IsSpawInWave { get; set; }
    //---------------//


    //--- FSM ---//
    protected FiniteStateMachine<BossActor> FSM = new FiniteStateMachine<BossActor>();
    //-----------//

    //--- Move ---//
    protected virtual void FixedUpdate()
    {
        // The FSM ticks only while animation isn't frozen and no skill has set bSkipFSM, so a stop
        // or a full slow also freezes state logic.
        if (!bStopAni && !bSkipFSM)
            FSM.Update();

        // The loop runs backward so RemoveAt doesn't shift entries that haven't been visited yet.
        if (Clone_Boss.Count > 0)
        {
            for (int i = Clone_Boss.Count - 1; i >= 0; --i)
            {
                if (Clone_Boss[i].IsEnd)
                {
                    Clone_Boss[i].DestroyActor();
                    Clone_Boss.RemoveAt(i);
                }
            }
        }

        // Releases only timed stops from OnStop, whose Stop_Time is in seconds. A stop caused by
        // OnSlow leaves Stop_Time at 0, so this branch never releases it; RecoverySlow does.
        if (bStopAni && Stop_Time > 0)
        {
            Stop_Time -= Time.deltaTime;

            if (Stop_Time <= 0.0f)
            {
                Anim.speed = 1.0f;
                bStopAni = false;
            }
        }

        // Only bosses flagged TransparentActor fade. UpdateTransparent still does nothing while
        // OffTransparent is set.
        if (TransparentActor)
        {
            UpdateTransparent();
        }
    }

    protected Vector3 TargetPosition { get; set; }
    protected float Speed { get; set; }

    /// <summary>
    /// Passing true stops the fade and forces every skinned mesh back to alpha 1. Passing false
    /// only lets UpdateTransparent resume, using the elapsed time and phase it already kept.
    /// </summary>
    public void SetTransparentOff(bool b)
    {
        if (TransparentActor == false)
            return;

        OffTransparent = b;
        if (b)
        {
            SkinnedMeshRenderer[] rendererList = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer r in rendererList)
            {
                // Reading renderer.material gives each renderer its own material instance;
                // DontSave keeps that instance out of scene saving.
                r.material.hideFlags = HideFlags.DontSave;
                Color c = r.material.GetColor("_Color");
                c.a = 1.0f;
                r.material.SetColor("_Color", c);
            }
        }
    }

    /// <summary>
    /// Alternates between two phases. Visible phase: after TransparentKeepEnableTime, alpha falls
    /// from 1 to 0.1 over TransparentTime. Example with the defaults (2, 2, 0.5): at 3.0s fpass is
    /// 0.5 and alpha is 0.5, so parts stay enabled; at 3.2s alpha is 0.4 and parts are disabled; at
    /// 3.8s alpha clamps to 0.1 and the transparent phase starts. Transparent phase: after
    /// TransparentKeepTime, alpha rises from 0 to 1 and parts re-enable once it passes EnableAlpha.
    /// </summary>
    protected void UpdateTransparent()
    {
        if (OffTransparent)
            return;

        TransparentElaspedTime += Time.smoothDeltaTime;

        float fpass = 1.0f;
        float fRate = 0.1f;

        if (IsTransparent == false)
        {
            if (TransparentElaspedTime < TransparentKeepEnableTime)
                return;

            fpass = ((TransparentElaspedTime - TransparentKeepEnableTime) / TransparentTime);
            fRate = Mathf.Max(0.1f, 1.0f - fpass);

            // The exact comparison works because Mathf.Max returns the 0.1f literal itself once
            // the value is clamped.
            if (fRate == 0.1f)
            {
                IsTransparent = true;
                TransparentElaspedTime = 0.0f;
            }
            else if (fRate < EnableAlpha)
            {
                // Runs again on every frame while alpha stays below EnableAlpha, so hits and part
                // data stay off for the rest of the fade.
                IsTransparentAttack = false;

                BossPartInfo[] _parts = gameObject.GetComponentsInChildren<BossPartInfo>();
                foreach (BossPartInfo _p in _parts)
                {
                    _p.IsEnableData = false;
                }
            }
        }
        else
        {
            if (TransparentElaspedTime < TransparentKeepTime)
                return;

            fpass = ((TransparentElaspedTime - TransparentKeepTime) / TransparentTime);
            fRate = Mathf.Min(1.0f, fpass);

            // Mathf.Min returns exactly 1.0f once clamped, so this equality marks the end of the
            // fade-in.
            if (fRate == 1.0f)
            {
                IsTransparent = false;
                TransparentElaspedTime = 0.0f;
            }
            else if (fRate > EnableAlpha)
            {
                IsTransparentAttack = true;
                BossPartInfo[] _parts = gameObject.GetComponentsInChildren<BossPartInfo>();
                foreach (BossPartInfo _p in _parts)
                {
                    _p.IsEnableData = true;
                }
            }
        }

        // Reached only while a fade is running, because the keep periods return early; during a
        // wait the meshes keep their last alpha. The shader is expected to expose _Color.
        SkinnedMeshRenderer[] rendererList = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer r in rendererList)
        {
            r.material.hideFlags = HideFlags.DontSave;
            Color c = r.material.GetColor("_Color");
            c.a = fRate;
            r.material.SetColor("_Color", c);
        }
    }

    /// <summary>
    /// Has two modes. With a non-zero TargetPosition it steps straight toward that point and clears
    /// it on arrival. Vector3.zero is the "no target" sentinel, so a target at the exact origin
    /// can't be used. Otherwise it patrols along x using Move_Dir and bounces at the room edges.
    /// Both modes then snap to ground height and turn to face the player.
    /// </summary>
    public virtual void UpdateMove()
    {
        Vector3 delta = Vector3.zero;
        if (TargetPosition != Vector3.zero)
        {
            var deltaMove = TargetPosition - transform.position;
            if (deltaMove == Vector3.zero)
            {
                TargetPosition = Vector3.zero;
                return;
            }
            else
            {
                // Example: Speed 4 and smoothDeltaTime 0.02 give a 0.08 step. If only 0.05
                // remains, the branch below snaps onto the target instead of overshooting.
                delta = deltaMove.normalized * Speed * Time.smoothDeltaTime;
                if (delta.magnitude >= deltaMove.magnitude)
                {
                    transform.position = TargetPosition;
                    TargetPosition = Vector3.zero;
                }
                else
                {
                    // The Dir animator parameter is 0 during targeted moves and matches Move_Dir.x
                    // during patrol. Each write happens only when the value changes.
                    float a = Anim.GetFloat("Dir");
                    if (a != 0)
                        Anim.SetFloat("Dir", 0.0f);

                    transform.position += delta;
                }
            }
        }
        else
        {
            if (Move_Dir == Vector3.zero)
                return;

            float a = Anim.GetFloat("Dir");
            if (a != Move_Dir.x)
                Anim.SetFloat("Dir", Move_Dir.x);

            delta = Move_Dir * Speed * Time.smoothDeltaTime;

            Vector3 _target = transform.position + delta;

            // The patrol range runs from the first move position to the one at stageCount.
            Vector3 min = GameStageManager.Instance.GetRoomManager.GetMovePosition(1).transform.position;                             //STAGE CAMERA
            Vector3 max = GameStageManager.Instance.GetRoomManager.GetMovePosition(GameStageManager.Instance.GetRoomManager.stageCount).transform.position;  //STAGE MAXCAMERA

            // Example: min.x -10, x -9.95, Move_Dir.x -1 and a 0.1 step give -10.05. The boss is
            // clamped to -10 and turned to +1. The exact ±1 checks hold because SetMoveDir and
            // this block only ever assign ±1.
            if (Move_Dir.x == -1.0f && _target.x < min.x)
            {
                _target.x = min.x;
                Move_Dir.x = 1.0f;
            }
            else if (Move_Dir.x == 1.0f && _target.x > max.x)
            {
                _target.x = max.x;
                Move_Dir.x = -1.0f;
            }

            transform.position = _target;
        }

        // A ground height of exactly 0 counts as no ground, and y is then left as it is.
        float fLow = Global.GetGroundHeight(transform.position);
        if (fLow != 0)
        {
            Vector3 t = transform.position;
            t.y = fLow + 0.5f;
            transform.position = t;
        }

        Vector3 targetPos = Global.GetPlayerActor().transform.position - transform.position;
        targetPos.Normalize();

        // Only the yaw follows the player; pitch and roll keep their current values.
        Vector3 lookRotationEulerAngle = Quaternion.LookRotation(targetPos).eulerAngles;
        lookRotationEulerAngle.x = transform.rotation.eulerAngles.x;
        lookRotationEulerAngle.z = transform.rotation.eulerAngles.z;

        transform.rotation = Quaternion.Euler(lookRotationEulerAngle);
    }
    //---1-----//

    //--- Transparent ---//
    private List<BossActor> Clone_Boss = new List<BossActor>();
    public bool TransparentActor;
    public float TransparentTime = 2.0f;
    public float TransparentKeepEnableTime = 2.0f;
    public float TransparentKeepTime = 1.0f;
    public float EnableAlpha = 0.5f;
    float TransparentElaspedTime = 0.0f;
    bool IsTransparent = false;
    /// <summary>
    /// Starts true, so no fading happens until SetTransparentOff(false) is called.
    /// </summary>
    bool OffTransparent = true;

    public void CloneBossAdd(BossActor clone)
    {
        Clone_Boss.Add(clone);
    }

    public List<BossActor> GetBossClone()
    {
        // Returns the live list, so any change a caller makes changes this boss's clones.
        return Clone_Boss;
    }

    //-------------------//
    //--- Common ---//
    void Start()
    {

    }

    void Awake()
    {
        Refresh_Shader(this.gameObject);
    }

    /// <summary>
    /// Each renderer's shared material gets back the shader that Shader.Find returns for the same
    /// name, inactive children included. Because it is the shared material, every object using that
    /// material is affected.
    /// </summary>
    void Refresh_Shader(GameObject go)
    {
        Renderer[] childRenderers = go.GetComponentsInChildren<Renderer>(true);

        for (int i = 0; i < childRenderers.Length; i++)
        {
            Material _mat = childRenderers[i].sharedMaterial;
            if (_mat != null && _mat.shader != null)
            {
                string name = _mat.shader.name;
                Shader newShader = Shader.Find(name);

                if (newShader != null)
                {
                    childRenderers[i].sharedMaterial.shader = newShader;
                }
            }
        }
    }

    /// <summary>
    /// Attribute_Boss must be set before this call. HP is written to the field, not the setter, so
    /// initializing triggers no step change or loot, and the UI is filled at the end instead.
    /// MappingTable runs before the FSM is configured and entered, so GetPattern has lists by the
    /// time the first state runs.
    /// </summary>
    public virtual void InitializeActor()
    {
        Anim = gameObject.GetComponent<Animator>();
        HP = Attribute_Boss.MaxHP;
        eStep = STEP_INFO.FIRST_STEP;
        Curretn_Pattern = 0;
        bSkipFSM = false;

        // The spawn point takes z from move position 1 plus 5 and x from the player, plus 2 for a
        // second boss.
        Vector3 pos = GameStageManager.Instance.GetRoomManager.GetMovePosition(1).transform.position;
        pos.x = Global.GetPlayerActor().transform.position.x;
        if (IsSecondBoss)
        {
            //보스 두명이가 스폰 할 경우 겹치는 부분 방지용
            pos.x = pos.x + 2;
        }
        pos.z = pos.z + 5;
        transform.position = pos;

        Quaternion r = Quaternion.identity;
        // A 180-degree yaw turns the boss toward -z.
        r.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        transform.rotation = r;

        transform.localScale = new Vector3(Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale);

        BossPartInfo[] _parts = GetComponentsInChildren<BossPartInfo>();
        foreach (BossPartInfo _p in _parts)
        {
            _p.parentObject = gameObject;
        }

        IsEnd = false;
        // Clears clones and resets the transparency and skill flags, so a pooled boss that is
        // reused starts clean.
        Clone_Boss.Clear();
        OffTransparent = true;
        IsTransparentAttack = true;
        Current_Skill = 0;

        MappingTable();
        InitializeFSM();
        if (!IsSecondBoss)
            ChangeState(eState.SPAWN);
        else
            ChangeState(eState.NONE);

        UIUpdateHP(1.0f);
    }

    //보스별로 서로 다른 타입의 FSM을 적용해야 하는데 이는 오버라이드해서 구현하도록 한다.
    //common 일시 StateMachineCommon, 전용 일시 StateMachine01
    public int Current_Skill { get; set; }
    /// <summary>
    /// -1 is set by CheckPattern on a step change, so the first read after the change restarts at
    /// pattern 0. An empty pattern list for the current step makes the index throw.
    /// </summary>
    public DBC_Attribute_BossPattern GetPattern()
    {
        if (Curretn_Pattern == -1)
        {
            Curretn_Pattern = 0;
        }

        return Step_Datas[(int)eStep].Patterns[Curretn_Pattern];
    }

    public bool IsEnd { get; set; }

    /// <summary>
    /// Wraps around the current step's list. Example: with 3 patterns, index 2 becomes 3 and then
    /// wraps to 0. An index of -1 becomes 0.
    /// </summary>
    public void SetNextPattern()
    {
        //스텝별로 패턴정보가 다름 , 
        Curretn_Pattern++;

        if (Curretn_Pattern >= Step_Datas[(int)eStep].Patterns.Count)
        {
            Curretn_Pattern = 0;
        }
    }

    public bool IsTransparentAttack { get; set; }

    /// <summary>
    /// The base version only tears down clones: each one is hidden, destroyed recursively and
    /// returned to the main pool. The loop runs backward because of RemoveAt.
    /// </summary>
    public virtual void DestroyActor()
    {
        if (Clone_Boss.Count > 0)
        {
            for (int i = Clone_Boss.Count - 1; i >= 0; --i)
            {
                Clone_Boss[i].SetMeshRenderEnable(false);
                Clone_Boss[i].DestroyActor();

                GamePoolManager.Instance.MainPool.Despawn(Clone_Boss[i].transform);

                Clone_Boss.RemoveAt(i);
            }
        }
    }

    protected virtual void InitializeFSM()
    {
        // Subclasses call this first and then register their states, so states from a previous
        // init don't remain.
        FSM.Unregister();
    }

    /// <summary>
    /// A request for the current state is ignored. When leaving any state other than TEMPTATION or
    /// STUN, that state and its time are recorded. A stun or temptation therefore never overwrites
    /// the state that RevertPreState returns to.
    /// </summary>
    public virtual void ChangeState(eState state, int arg = 0)
    {
        if (state == GetCurrentState())
            return;

        if (GetCurrentState() != eState.TEMPTATION &&
            GetCurrentState() != eState.STUN)
        {
            FSMState<BossActor> tempstate = GetState(GetCurrentState());
            if (tempstate != null)
            {
                PreStateTime = tempstate.GetStateTime();
            }
            PreState = GetCurrentState();
        }

        FSM.ChangeState(state, arg);
    }

    private eState PreState = eState.NONE;
    private int PreStateTime = 0;

    /// <summary>
    /// Re-enters the recorded state and passes its saved time as the argument. If nothing was
    /// recorded, it falls back to the FSM's own previous state.
    /// </summary>
    public void RevertPreState()
    {
        if (PreState != eState.NONE)
            ChangeState(PreState, PreStateTime);
        else
            RevertToPreviousState();
    }

    public eState GetCurrentState()
    {
        return FSM.GetState();
    }

    /// <summary>
    /// NONE, the default, stands for the current state.
    /// </summary>
    public FSMState<BossActor> GetState(eState state = eState.NONE)
    {
        if (state == eState.NONE)
        {
            state = this.GetCurrentState();
        }

        return FSM.GetState(state);
    }

    public void RevertToPreviousState()
    {
        FSM.RevertToPreviousState();
    }

    /// <summary>
    /// Toggles skinned meshes and the part data flags on every child. Particle systems that carry
    /// an EffectBase are never toggled; when hiding, they are unparented so they outlive the boss.
    /// Other particle systems and legacy particle renderers follow the render flag.
    /// </summary>
    public virtual void SetMeshRenderEnable(bool render)
    {
        Transform[] children = transform.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
            SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();
            if (smr != null)
            {
                smr.enabled = render;
            }

            BossPartInfo partInfo = child.gameObject.GetComponent<BossPartInfo>();

            if (partInfo != null)
            {
                partInfo.IsEnableData = render;
            }
        }

        ParticleSystem[] ParticleList = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in ParticleList)
        {
            EffectBase Effect = ps.gameObject.GetComponent<EffectBase>();

            if (null != Effect)
            {
                if (render == false)
                {
                    Effect.transform.parent = null;
                }
                continue;
            }

            if (null != ps)
            {
                ps.renderer.enabled = render;
            }
        }

        ParticleRenderer[] PRList = gameObject.GetComponentsInChildren<ParticleRenderer>();
        ParticleEmitter EmitterComponent = null;
        foreach (ParticleRenderer pr in PRList)
        {
            pr.enabled = render;
            EmitterComponent = pr.GetComponent<ParticleEmitter>();
            if (null != EmitterComponent)
            {
                EmitterComponent.renderer.enabled = render;
            }
        }
    }

    //--- 이벤트 ---//
    public virtual void OnStun(int stun_time)
    {
        // A dead or spawning boss ignores stuns, and stun_time is passed on as the STUN state's
        // argument.
        if (Boss_HP <= 0)
            return;

        //스폰상태일때는 스턴이 되지 않는다.
        if (GetCurrentState() == eState.SPAWN)
            return;

        ChangeState(eState.STUN, stun_time);       //해당 동작에 시간만큼 애니메이션을 컨트롤 해야함, 동작정보 Time만큼
    }

    /// <summary>
    /// Set by OnSlow, when speed reaches 0, or by OnStop. While it is set, the FSM doesn't tick.
    /// </summary>
    public bool bStopAni = false;
    public float Stop_Time = 0.0f;
    //=== [] ===//
    public bool bSkipFSM = false; //스킬중일때,     
    //==========//

    protected void CheckPattern(float rate)
    {
        // Example: rate 0.5 enters SECOND_STEP and rate 0.2 enters THIRD_STEP. Rates above 0.66 or
        // exactly 0 change nothing. One hit from 0.9 to 0.2 skips SECOND_STEP, so loot is rolled
        // only once. Each entry sets the pattern index to -1 and rolls a drop.
        if (rate <= 0.66f && rate > 0.33f)
        {
            if (eStep == STEP_INFO.SECOND_STEP)
                return;

            eStep = STEP_INFO.SECOND_STEP;
            Curretn_Pattern = -1;

            CalcDropItem();
        }
        else if (rate <= 0.33f && rate > 0)
        {
            if (eStep == STEP_INFO.THIRD_STEP)
                return;

            eStep = STEP_INFO.THIRD_STEP;
            Curretn_Pattern = -1;

            CalcDropItem();
        }
    }

    /// <summary>
    /// Subtracts a fraction of speed. Example: 1.0 minus 0.3 gives 0.7. Reaching 0 freezes
    /// animation and the FSM until RecoverySlow runs.
    /// </summary>
    public void OnSlow(float slow_percent)
    {
        Anim.speed = Mathf.Max(0.0f, Anim.speed - slow_percent);

        if (Anim.speed == 0.0f)
        {
            bStopAni = true;                //애니 정지
        }
    }

    /// <summary>
    /// Does nothing while a timed stop is still counting down, so a slow recovery can't cut an
    /// OnStop short.
    /// </summary>
    public void RecoverySlow()
    {
        if (Stop_Time > 0)
            return;

        if (bStopAni == true)
        {
            bStopAni = false;
        }

        Anim.speed = 1.0f;
    }

    /// <summary>
    /// time is in milliseconds; 1500 gives a 1.5s stop. Only clones with HP left receive the same
    /// stop.
    /// </summary>
    public void OnStop(int time)
    {
        bStopAni = true;
        Anim.speed = 0.0f;

        Stop_Time = (float)time / 1000.0f;

        foreach (BossActor clone in Clone_Boss)
        {
            if (clone.Boss_HP <= 0)
                continue;

            clone.OnStop(time);
        }
    }

    /// <summary>
    /// Each step gets every pattern row whose PatternID matches that step's pattern group in the
    /// boss attributes.
    /// </summary>
    protected void MappingTable()
    {
        Step_Datas[0].Patterns = DBC_Attribute_BossPattern.Select(d => d.PatternID == Attribute_Boss.Step01_Pattern);        //스텝 1의 1번째 패턴 그룹
        Step_Datas[1].Patterns = DBC_Attribute_BossPattern.Select(d => d.PatternID == Attribute_Boss.Step02_Pattern);        //스텝 2의 2번째 패턴 그룹
        Step_Datas[2].Patterns = DBC_Attribute_BossPattern.Select(d => d.PatternID == Attribute_Boss.Step03_Pattern);        //스텝 3의 3번째 패턴 그룹
    }

    /// <summary>
    /// Sets a target that keeps x and y and moves z to the room's front z plus the pattern's
    /// Position. If it is within 0.01, the target is cleared and UpdateMove patrols instead.
    /// Move_Dir points toward the player's side, and an equal x gives left. Speed comes from the
    /// pattern.
    /// </summary>
    public void SetMoveDir()
    {
        Vector3 Min = GameStageManager.Instance.GetRoomManager.GetMovePosition(1).transform.position;                         
        Vector3 target = transform.position;

        target.z = Min.z + GetPattern().Position;

        TargetPosition = target;

        float dis = Vector3.Distance(transform.position, TargetPosition);
        if (dis <= 0.01f)
        {
            TargetPosition = Vector3.zero;
        }

        PlayerActor player = Global.GetPlayerActor();
        if (player.transform.position.x > transform.position.x)
        {
            //Right
            Move_Dir = new Vector3(1.0f, 0.0f, 0.0f);
        }
        else
        {
            // LEFT
            Move_Dir = new Vector3(-1.0f, 0.0f, 0.0f);
        }
        Speed = GetPattern().Move_Speed;
    }

    /// <summary>
    /// Returns true as soon as any skinned mesh under the boss is enabled.
    /// </summary>
    public bool IsRender()
    {
        Transform[] children = transform.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
            SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();
            if (smr != null)
            {
                if (smr.enabled)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Damage is ignored while the boss is dead or spawning, has clones or has no HP left.
    /// Otherwise it shows a number text, adds a particle for weak hits and shakes the camera. Then
    /// it applies the damage through Boss_HP, which may change the step and drop loot.
    /// </summary>
    public virtual void OnHit(float Dmg, Vector3 dmgPos, bool bWeak = false)
    {
        // 죽은 보스면 데미지 없음
        if (GetCurrentState() == eState.DIE)
            return;

        // 스폰상태일땐 데미지 없음
        if (GetCurrentState() == eState.SPAWN)
            return;

        //======================================================//
        //단 더블보스 관련해서는 분신 보스가 있을땐 항상 죽이지 않는 방향으로 하자.
        if (Clone_Boss.Count > 0)
            return;
        //======================================================//

        if (Boss_HP <= 0)
            return;

        Vector3 _pos = dmgPos;
        // Puts the damage text 3 units toward -z from the hit point.
        _pos.z = _pos.z - 3.0f;

        Transform element = GamePoolManager.Instance.MainPool.Spawn("ElementText", _pos, Quaternion.identity);

        if (null != element)
        {
            ElementText text = element.GetComponent<ElementText>();

            if (null != text)
                text.Init((int)Dmg, bWeak);
        }

        if (bWeak)
        {
            Vector3 ParticlePos = dmgPos;

            ParticlePos.z = ParticlePos.z - 1.0f;
            Quaternion rot = Quaternion.identity;
            rot.eulerAngles = new Vector3(-90, 0, 0);

            GameParticleManager.Instance.Spawn("AllGhost_Headshot", ParticlePos, rot);
        }

        MoveCamera _cam = Camera.main.GetComponent<MoveCamera>();

        if (null != _cam)
            _cam.DoShake();

        Boss_HP = Boss_HP - Dmg;

        // On death it plays the sound, scores the kill and enters DIE with the death animation
        // time. It then stops coroutines, ending skill strikes and storm launches, and despawns
        // any storm effects still queued.
        if (Boss_HP <= 0)
        {
            GameSoundManager.Instance.PlaySFX(Attribute_Boss.Death_Sound, false);

            Global.CurrentGameResult.ScoreBossKill(Attribute_Boss.ID);

            ChangeState(eState.DIE, Attribute_Boss.Death_Anitime);
            StopAllCoroutines();

            if (Stom_Effect_List.Count > 0)
            {
                foreach (EffectBase _ef in Stom_Effect_List)
                {
                    _ef.Despawn();
                }

                Stom_Effect_List.Clear();
            }
        }
        else
        {
            // Range(0, 1000) below 300 plays the hit sound on about 30% of hits.
            int Random = UnityEngine.Random.Range(0, 1000);
            if (Random < 300)
                GameSoundManager.Instance.PlaySFX(Attribute_Boss.Hit_Sound, false);
        }
    }

    /// <summary>
    /// Without a wave manager the kill ends the stage at once. With one, nothing happens until
    /// BossSpawn returns true, and OnBossKill is called only when AllMissisonClear returns false.
    /// </summary>
    public void CallEndStage()
    {
        if (null == GameStageManager.Instance.Get_WaveManager)
        {
            GameClearManager.Instance.OnBossKill();
            return;
        }

        if (!GameStageManager.Instance.Get_WaveManager.actorMng.BossSpawn())
        {
            return;
        }
        // The stage's boss is dead: the hero takes no more touches or hits (PlayerActor reads it).
        GameStageManager.Instance._isBossDead = true;

        if (!GameStageManager.Instance.Get_WaveManager.AllMissisonClear())
        {
            GameClearManager.Instance.OnBossKill();
        }
    }

    public void ChangeAni(eMecanimState state)
    {
        if (null == Anim)
        {
            return;
        }

        int AniNum = (int)state;

        // Bosses flagged by BossTypeCheck use animator state 21 for death instead of the enum
        // value.
        if (Attribute_Boss.BossTypeCheck == true && state == eMecanimState.Die)
        {
            AniNum = 21;
        }

        Anim.SetInteger("State", AniNum);
    }

    //--- Message ---//
    protected virtual void OnSound(AnimEvents e)
    {
        // Only string-valued events are handled; the string is the sound name.
        if (e.ValueType != AnimEvents.MethodValueType.STRING)
            return;

        GameSoundManager.Instance.PlaySFX(e.MethodValue, false);
    }

    protected virtual void OnEffect(AnimEvents e)
    {
        if (e.ValueType != AnimEvents.MethodValueType.STRING)
            return;

        Vector3 pos = transform.position;

        // The effect spawns at the attached object if there is one, and otherwise at the boss.
        if (e.AttachedObject != null)
        {
            pos = e.AttachedObject.transform.position;
        }

        GameParticleManager.Instance.Spawn(e.MethodValue, pos);
    }

    protected virtual void OnShot(AnimEvents e)
    {
        //현재 상태에서 발사시 처리 이벤트..
        FSMState<BossActor> current_State = GetState(GetCurrentState());
        // Firing is left to the current state; false marks a single shot and OnKeepShot passes
        // true.
        current_State.OnShotEvent(this, false);
    }
    //-------------//

    //--- Message ---//
    protected virtual void OnKeepShot(AnimEvents e)
    {
        //현재 상태에서 발사시 처리 이벤트..
        FSMState<BossActor> current_State = GetState(GetCurrentState());
        current_State.OnShotEvent(this, true);
    }
    //-------------//

    //--- Message ---//
    protected virtual void OnFire(AnimEvents e)
    {
        OnFireStrom();
    }
    //-------------//

    //--- Message ---//
    protected virtual void OnShake(AnimEvents e)
    {
        var cam = UnityEngine.Camera.main.GetComponent<MoveCamera>();
        if (null == cam)
        {
            return;
        }

        cam.DoShake();
    }
    //-------------//

    //--- UI ---//
    private void UIUpdateHP(float rate)
    {
        // The UI is optional, and the HP rate is dropped when no UI is assigned.
        if (null != Boss_UI)
        {
            Boss_UI.SetRate(rate);
        }
    }
    //----------//

    //--- Skill ---//
    //--- Normal ---//
    public virtual void ContinueSkill(DBC_Attribute_BossSkill skill)
    {
        StartCoroutine(RoutineSkill(skill));
    }

    protected UnityEngine.Vector3 Move_Dir;
    /// <summary>
    /// Strikes along x next to the player. Example: player x 0, so the first strike lands at -0.8,
    /// then -0.1, 0.6 and so on, 0.7s apart. Each strike hurts the player if it lands within
    /// Dmg_Radius of the player's current x. Damage is the boss Dmg times the skill Dmg.
    /// </summary>
    public virtual IEnumerator RoutineSkill(DBC_Attribute_BossSkill skill)
    {
        PlayerActor player = Global.GetPlayerActor();
        Vector3 pos = player.transform.position;
        pos.z += 0.5f;
        pos.x -= 1.5f;

        for (int i = 0; i < skill.Position_Count; ++i)
        {
            pos.x += 0.7f;
            Vector3 target_pos = player.transform.position;

            GameParticleManager.Instance.Spawn(skill.Skill_Fire_Effect, pos);

            float dist = Mathf.Abs(target_pos.x - pos.x);
            if (dist <= skill.Dmg_Radius)
            {
                player.OnDamage(Attribute_Boss.Dmg * skill.Dmg);
            }

            yield return new WaitForSeconds(0.7f);
        }
    }
    //-------------//

    //--- Stom ---//
    private List<int> Drop_Item_Infos = new List<int>();

    /// <summary>
    /// Storm effects prepared by OnReadyStom wait here until StomSkill launches them or death
    /// despawns them.
    /// </summary>
    private List<EffectBase> Stom_Effect_List = new List<EffectBase>();
    /// <summary>
    /// Spawns the skill effect at the child named "Shot_Dummy" plus step, tags it with this boss
    /// and the skill id, and queues it. Nothing happens if that child is missing.
    /// </summary>
    public virtual void OnReadyStom(DBC_Attribute_BossSkill skill, int step)
    {
        string sht = "Shot_Dummy" + step.ToString();
        var shot_dummy = Global.FindChildObject(this.gameObject, sht);
        if (null != shot_dummy)
        {
            GameObject oReturnETurn = GameParticleManager.Instance.Spawn(skill.Skill_Fire_Effect, shot_dummy.transform.position);

            if (null != oReturnETurn)
            {
                EffectBase _eb = oReturnETurn.GetComponent<EffectBase>();
                if (null != _eb)
                {
                    _eb.TargetCharacter = this.gameObject;
                    _eb.iSkillID = skill.ID;

                    Stom_Effect_List.Add(_eb);
                }
            }
        }
    }


    public virtual void OnFireStrom()
    {
        StartCoroutine(StomSkill());
    }

    /// <summary>
    /// Launches queued effects at the player's position at each launch, 0.5s apart. With 3 effects
    /// they go at 0, 0.5 and 1.0s, and the list is cleared at 1.5s.
    /// </summary>
    public virtual IEnumerator StomSkill()
    {
        PlayerActor player = Global.GetPlayerActor();

        for (int i = 0; i < Stom_Effect_List.Count; ++i)
        {
            Stom_Effect_List[i].Init(null, player.transform.position);

            yield return new WaitForSeconds(0.5f);
        }

        Stom_Effect_List.Clear();
    }

    /// <summary>
    /// Picks a random formation prefab and fills its Pos_1 to Pos_N children with random queued
    /// items; each item starts at the boss and is handed its slot position. A boss at or past a
    /// room edge is moved 0.5 inward first. The formation goes back to the pool once the slots have
    /// been read.
    /// </summary>
    public virtual void DropCoin()
    {
        if (null == GamePoolManager.Instance.MainPool)
            return;

        if (Drop_Item_Infos.Count == 0)
            return;

        Vector3 min = GameStageManager.Instance.GetRoomManager.GetMovePosition(1).transform.position;
        Vector3 max = GameStageManager.Instance.GetRoomManager.GetMovePosition(GameStageManager.Instance.GetRoomManager.stageCount).transform.position;

        Vector3 _pos = transform.position;

        if (_pos.x <= min.x)
            _pos.x = _pos.x + 0.5f;
        else if (_pos.x >= max.x)
            _pos.x = _pos.x - 0.5f;

        _pos.y = Global.GetGroundHeight(_pos) + 0.5f;

        if (GamePoolManager.Instance.MainPool == null)
            return;

        // The int Range excludes its upper bound; Drop_Formation_Max 4 picks Formation_1 to
        // Formation_3.
        string pre_name = "Formation_" + UnityEngine.Random.Range(1, GameStageManager.Instance.Drop_Formation_Max);

        Transform spawn_formation = GamePoolManager.Instance.MainPool.Spawn(pre_name, _pos, Quaternion.identity);
        if (null == spawn_formation)
            return;

        for (int i = 1; i <= spawn_formation.childCount; ++i)
        {
            if (Drop_Item_Infos.Count == 0)
                break;

            int Rand = UnityEngine.Random.Range(0, Drop_Item_Infos.Count);

            int item_id = Drop_Item_Infos[Rand];

            DBC_Attribute_IngameItem item = DBC_Attribute_IngameItem.GetById(item_id);
            // An unknown id stays in the list, and that slot stays empty.
            if (item == null)
            {
                Debug.Log("Not Found Drop Item: " + Drop_Item_Infos[Rand]);
                continue;
            }
            string pos_name = "Pos_" + i;

            Drop_Item_Infos.RemoveAt(Rand);

            GameObject point = Global.FindChildObject(spawn_formation.gameObject, pos_name);
            if (null != point)
            {
                Transform spawn_item = GamePoolManager.Instance.MainPool.Spawn(item.Prefab);

                LootItemInfo li = spawn_item.GetComponent<LootItemInfo>();

                spawn_item.position = transform.position;

                li.SetItemAttriubte(item, point.transform.position);
                li.m_Owner = GameStageManager.Instance.GetCurrentStage();
            }
        }

        GamePoolManager.Instance.MainPool.Despawn(spawn_formation);
    }

    /// <summary>
    /// First rolls the item count: with chances 50000, 30000 and 20000 and a roll of 65000, the
    /// first window (0, 50000] misses and (50000, 80000] hits, so the second row's Count is used. A
    /// roll of 0 matches no window and gives 0 items. Bubble rows, the first ClearItem row and the
    /// first Onlyone row are then removed from the loot table, and each item is rolled the same
    /// way. Duplicates are allowed. DropCoin follows at once.
    /// </summary>
    private void CalcDropItem()
    {
        int Count = 0;
        int checker = 0;

        //코인 이펙트 랜덤 개수.///////////////////////////////////

        int Random = UnityEngine.Random.Range(0, 100000);
        Drop_Item_Infos.Clear();

        var Count_Table = DBC_NPC_LootingCount.Select(key => key.CountID == Attribute_Boss.DropCountID);
        foreach (DBC_NPC_LootingCount _iter in Count_Table)
        {
            if (Random > checker && Random <= (_iter.Chance + checker))
            {
                Count = _iter.Count;
                break;
            }

            checker += _iter.Chance;
        }


        /////////////////////////////////////////////////////

        int dropid = Attribute_Boss.DropID;

        var iTable = DBC_NPC_Looting.Select(key => key.DropID == dropid);

        // FindAll, Remove and FindIndex below require Select to return a List, and the removals
        // edit only that result.
        List<DBC_NPC_Looting> bubbles = iTable.FindAll(d => d.BubbleItem == true);

        ////////////
        Random = UnityEngine.Random.Range(0, 100000);
        checker = 0;
        foreach (DBC_NPC_Looting iter in bubbles)
        {
            iTable.Remove(iter);
        }
        ///////////
        int clear_index = iTable.FindIndex(d => d.ClearItem == true);
        // Only the first matching ClearItem row is removed; any later one stays in the roll.
        if (clear_index != -1)
            iTable.RemoveAt(clear_index);

        ///////////
        int one_index = iTable.FindIndex(d => d.Onlyone == true);
        if (one_index != -1)
            iTable.RemoveAt(one_index);
        /////////////////////////////////

        Count = Count - Drop_Item_Infos.Count;

        for (int i = 0; i < Count; ++i)
        {
            Random = UnityEngine.Random.Range(0, 100000);
            checker = 0;
            foreach (DBC_NPC_Looting iter in iTable)
            {
                if (Random > checker && Random <= (iter.Chance + checker))
                {
                    Drop_Item_Infos.Add(iter.ItemID);
                    break;
                }

                checker += iter.Chance;
            }
        }
        DropCoin();
    }
    //--- Skill ---//
    //------------//
    // eState is above zero while the boss is alive.
    public class BossTitle
    {
        private BossActor _Owner;
        public BossTitle(BossActor owner) { _Owner = owner; }
        public float eState { get { return _Owner.Boss_HP; } }
    }
    private BossTitle _Title = null;
    /// <summary>
    /// Created on the first read and then reused for this boss.
    /// </summary>
    public BossTitle myCT
    {
        get
        {
            if (null == _Title)
                _Title = new BossTitle(this);
            return _Title;
        }
    }
}
