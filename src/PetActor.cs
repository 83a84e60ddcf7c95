/*
 * Drives a Unity pet that fights alongside the player by means of a finite state machine keyed by
 * eState. Prepare registers the states, places the pet and loads its skill timer, stamina and
 * speech lines from the data tables. Each frame, unless IsActive is set, the machine updates and
 * FatigueByTime counts both timers down. When a timer runs out, FatigueByTime marks PET_TIRED or
 * PET_SKILL in PrevState, and the next ChangeFsmState call switches to that state instead of the
 * one asked for. Target searches read the wave's monsters and bosses, and animation events are
 * routed to particles, sounds or the current state's shot handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PetActor : MonoBehaviour
{
	// 스킬 발동횟수를 체크하기 위한 카운팅 변수
	public int Skill_Execute_Count = 0;

	// 스킬 발동횟수 15회 이상 제한 스킬사용
	public int Limit_Skill_Count = 15;

	#region PRIVATE MEMBERS

	private Animator _animator = null;
	public Animator PetAnimator
	{
		get { return _animator; }
		set { _animator = value; }
	}

	private DBC_Attribute_Pet _class = null;
	public DBC_Attribute_Pet PetData
	{
		get { return _class; }
		set { _class = value; }
	}


	private Vector3 _first_pos = Vector3.zero;
	public Vector3 FirstPos
	{
		get { return _first_pos; }
		set { _first_pos = value; }
	}

	private Vector3 _target_pos = Vector3.zero;
	public Vector3 TargetPos
	{
		get { return _target_pos; }
		set { _target_pos = value; }
	}

	private GameObject target_obj = null;
	public GameObject m_TargetEnemy
	{
		get { return target_obj; }
		set { target_obj = value; }
	}

	private float _skill_delay_time = 0f;
	public float SkillTimer
	{
		get { return _skill_delay_time; }
		set { _skill_delay_time = value; }
	}

	private float _stamina = 0f;
	public float Stamina
	{
		get { return _stamina; }
		set { _stamina = value; }
	}

	private eState _prev_state = eState.NONE;
	public eState PrevState
	{
		get { return _prev_state; }
		set { _prev_state = value; }
	}

	private float _attack_cooltime = 0f;
	public float AttackCooltime
	{
		get { return _attack_cooltime; }
		set { _attack_cooltime = value; }
	}

	private bool is_active = false;
	public bool IsActive
	{
		get { return is_active; }
		set { is_active = value; }
	}

	private bool _b_buffpet = false;
	public bool IsBuffPet
	{
		get { return _b_buffpet; }
		set { _b_buffpet = value; }
	}

	#endregion

	#region FIELDS

	/// <summary>
	/// Owns every pet state; InitStates must have filled it before Update, GetState or
	/// ChangeFsmState are used.
	/// </summary>
	protected FiniteStateMachine<PetActor> m_FSM = new FiniteStateMachine<PetActor>();
	/// <summary>
	/// Filled by Prepare with this pet class's comment lines; PickSpeech draws from it at random.
	/// </summary>
	private List<string> m_speech_list = new List<string>();

	#endregion


	#region METHODS

	public string GetSpeech()
	{
		return PickSpeech();
	}

	/// <summary>
	/// AttackCooltime is read as the Time.time of the last attack, with 0 meaning no attack yet,
	/// while PetData.Attack_Cooltime is in milliseconds. For example, a value of 1500 after an
	/// attack at 10.0 allows the next attack from 11.5 seconds on.
	/// </summary>
	public bool CanAttack()
	{
		if (AttackCooltime == 0f)
		{
			return true;
		}
		if (Time.time - AttackCooltime >= PetData.Attack_Cooltime / 1000f)
		{
			return true;
		}
		return false;
	}

	#endregion

	protected virtual void InitializeFSM()
	{
		InitStates();
	}

	public virtual void Init()
	{
		Prepare();
	}

	void Start()
	{
	}

	protected virtual void Update()
	{
		ProcessObject();
	}

	/// <summary>
	/// Advances only the skill and stamina timers, not the state machine.
	/// </summary>
	protected virtual void UpdateAI()
	{
		FatigueByTime();
	}

	#region PUBLIC INTERFACE

	/// <summary>
	/// Runs before Start, so the pet's materials are refreshed before the first frame.
	/// </summary>
	private void Awake()
	{
		Refresh_Shaders();
	}

	private void Refresh_Shader(GameObject go)
	{
		FindShader(go);
	}

	public virtual void ChangeState(eState state, int arg = 0)
	{
		ChangeFsmState(state, arg);
	}

	protected void Unregister()
	{
		StateClear();
	}

	public virtual void ChangeAnimation(Pet_State state)
	{
		SetAnimationIndex(state);
	}

	public void FindTarget()
	{
		SetAttackTarget();
	}

	public GameObject FindRandTarget(GameObject except_obj = null)
	{
		return FindRandomTarget(except_obj);
	}

	protected virtual void OnSound(AnimEvents e)
	{
		PlaySound(e);
	}

	protected virtual void OnEffect(AnimEvents e)
	{
		ShowSpotParticle(e);
	}

	protected virtual void OnShot(AnimEvents e)
	{
		OnShotShootParticle(e);
	}

	protected virtual void OnKeepShot(AnimEvents e)
	{
		OnKeepShotShootParticle(e);
	}

	#endregion

	/// <summary>
	/// Keep-shot animation events call the current state's OnShotEvent with true, and plain shots
	/// call it with false.
	/// </summary>
	protected virtual void OnKeepShotShootParticle(AnimEvents e)
	{
		FSMState<PetActor> currentState = GetState(GetCurrentState());
		currentState.OnShotEvent(this, true);
	}

	/// <summary>
	/// Events whose value is not a string are ignored, and the particle spawns at the attached
	/// object when one is set, otherwise at the pet.
	/// </summary>
	protected virtual void ShowSpotParticle(AnimEvents e)
	{
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
		{
			return;
		}
		Vector3 position = base.transform.position;
		if (e.AttachedObject != null)
		{
			position = e.AttachedObject.transform.position;
		}
		GameParticleManager.Instance.Spawn(e.MethodValue, position);
	}

	protected virtual void PlaySound(AnimEvents e)
	{
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
		{
			return;
		}
		GameSoundManager.Instance.PlaySFX(e.MethodValue, false);
	}

	public string PickSpeech()
	{
		// With no speech lines loaded this returns an empty string; Random.Range with int bounds
		// never picks Count itself.
		if (m_speech_list.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, m_speech_list.Count);
			return m_speech_list[index];
		}

		return string.Empty;
	}

	protected virtual void OnShotShootParticle(AnimEvents e)
	{
		FSMState<PetActor> currentState = GetState(GetCurrentState());
		currentState.OnShotEvent(this, false);
	}

	public FSMState<PetActor> GetState(eState state = eState.NONE)
	{
		// NONE stands for the state that is running now.
		if (state == eState.NONE)
		{
			state = GetCurrentState();
		}
		return m_FSM.GetState(state);
	}

	public void SetAttackTarget()
	{
		// Cleared first, so every early return leaves the pet with no target.
		m_TargetEnemy = null;
		if (GameStageManager.Instance.Get_WaveManager == null)
		{
			return;
		}
		if (GameStageManager.Instance.Get_WaveManager.actorMng == null)
		{
			return;
		}
		List<GameActor> all_monsters = GameStageManager.Instance.Get_WaveManager.actorMng.GetAllActors();
		// Bosses are searched only when no ordinary actors exist. Bosses without
		// IsTransparentAttack are skipped, and later bosses overwrite earlier ones, so the last
		// eligible one wins. A boss still in SPAWN ends the loop, and the pet moves if it is
		// within 4 units of it.
		if (all_monsters.Count == 0)
		{
			for (int boss_idx = 0; boss_idx < GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors.Count; ++boss_idx)
			{
				var bossActor = GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors[boss_idx];
				if (bossActor != null)
				{
					if (!bossActor.IsTransparentAttack)
					{
						continue;
					}
					if (bossActor.GetCurrentState() == eState.SPAWN)
					{
						float boss_dis = Vector3.Distance(base.transform.position, bossActor.transform.position);
						if (boss_dis < 4f && GetCurrentState() != eState.MOVE)
						{
							ChangeFsmState(eState.MOVE, 0);
						}
						break;
					}
					m_TargetEnemy = bossActor.gameObject;
				}
			}
			return;
		}
		GameObject barrier = GameStageManager.Instance.GetRoomManager.GetRoomInfo(1);
		// Starting at 1000 means an actor that far away or farther is never chosen.
		float dist = 1000f;
		float limitZ = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(1).z;
		// Skipped are actors that are spawning, appearing, knocked back, disappearing or
		// stateless, those attacking while moving, those past 3 units before the barrier, hidden,
		// dead or ended ones, and those at or below the kill-line z. The nearest of the rest wins.
		foreach (GameActor actor in all_monsters)
		{
			if (actor.GetCurrentState() == eState.SPAWN || actor.GetCurrentState() == eState.NONE ||
				actor.GetCurrentState() == eState.KNOCK || actor.GetCurrentState() == eState.APPEAR ||
				actor.GetCurrentState() == eState.DISAPPEAR)
			{
				continue;
			}
			if (actor.GetCurrentState() == eState.ATTACK)
			{
				FSMState<GameActor> atk_state = actor.GetState(eState.ATTACK);
				if (atk_state != null)
				{
					if (atk_state.bMoveAttack)
					{
						continue;
					}
				}
			}
			if (null != barrier)
			{
				if (actor.transform.position.z > barrier.transform.position.z - 3f)
				{
					continue;
				}
			}
			if (!(actor.IsMeshVisible() && actor.HP > 0 &&
				!actor.GetEnd() && actor.IsVisible))
			{
				continue;
			}
			if (actor.transform.position.z <= limitZ)
			{
				continue;
			}
			Vector3 gap = actor.transform.position - base.transform.position;
			float gap_dist = Mathf.Abs(gap.magnitude);
			if (gap_dist >= dist)
			{
				continue;
			}
			dist = gap_dist;
			m_TargetEnemy = actor.gameObject;
		}
	}

	/// <summary>
	/// Applies the same filters as SetAttackTarget but picks one uniformly at random. It does not
	/// store the pick, and it skips except_obj. Here an actor exactly on the kill-line z still
	/// counts. In the boss branch, the first non-excluded boss with IsTransparentAttack is returned
	/// whatever its state.
	/// </summary>
	public GameObject FindRandomTarget(GameObject except_obj = null)
	{
		if (null == GameStageManager.Instance.Get_WaveManager)
		{
			return null;
		}

		if (null == GameStageManager.Instance.Get_WaveManager.actorMng)
		{
			return null;
		}

		var all_monsters = GameStageManager.Instance.Get_WaveManager.actorMng.GetAllActors();

		if (all_monsters.Count == 0)
		{
			for (int boss_idx = 0; boss_idx < GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors.Count; ++boss_idx)
			{
				var bossActor = GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors[boss_idx];
				if (bossActor != null)
				{
					if (except_obj == bossActor.gameObject)
					{
						continue;
					}
					if (bossActor.IsTransparentAttack)
					{
						return bossActor.gameObject;
					}
				}
			}
			return null;
		}
		GameObject barrier = GameStageManager.Instance.GetRoomManager.GetRoomInfo(1);


		List<GameActor> targetActors = new List<GameActor>();

		var limitZ = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(1).z;
		foreach (var actor in all_monsters)
		{
			if (actor.gameObject == except_obj)
			{
				continue;
			}
			if (!actor.IsMeshVisible() || actor.HP <= 0 ||
				actor.GetEnd() || !actor.IsVisible)
			{
				continue;
			}
			if (actor.GetCurrentState() == eState.SPAWN ||
				actor.GetCurrentState() == eState.APPEAR || actor.GetCurrentState() == eState.NONE ||
				actor.GetCurrentState() == eState.KNOCK || actor.GetCurrentState() == eState.DISAPPEAR)
			{
				continue;
			}
			if (actor.GetCurrentState() == eState.ATTACK)
			{
				FSMState<GameActor> atk_state = actor.GetState(eState.ATTACK);
				if (atk_state != null)
				{
					if (atk_state.bMoveAttack)
					{
						continue;
					}
				}
			}
			if (null != barrier)
			{
				if (actor.transform.position.z > barrier.transform.position.z - 3f)
				{
					continue;
				}
			}
			if (actor.transform.position.z < limitZ)
			{
				continue;
			}

			targetActors.Add(actor);
		}
		if (targetActors.Count == 0)
		{
			return null;
		}

		int rand = UnityEngine.Random.Range(0, targetActors.Count);

		return targetActors[rand].gameObject;
	}

	protected virtual void InitStates()
	{
		// Clearing first lets Prepare run again on a reused pet without registering the same
		// states twice.
		StateClear();
		m_FSM.SetOwner(this);
		m_FSM.Configure(new StatePetAttack(), eState.ATTACK);
		m_FSM.Configure(new StatePetMove(), eState.MOVE);
		m_FSM.Configure(new StatePetStand(), eState.STAND);
		m_FSM.Configure(new StatePetSkill(), eState.PET_SKILL);
		m_FSM.Configure(new StatePetTired(), eState.PET_TIRED);
		m_FSM.Configure(new StatePetVictory(), eState.PET_VICTORY);
	}


	public virtual void Prepare()
	{
		InitStates();
		PetAnimator = GetComponent<Animator>();
		// The pet is placed 7 units ahead of FirstPos along z and turned 180 degrees about y.
		Vector3 vector = FirstPos;
		vector.z += 7f;
		base.transform.position = vector;
		base.transform.Rotate(new Vector3(0f, 180f, 0f));
		// The artifact bonus is added to the table skill time in milliseconds; for example,
		// Skill_Time 20000 with an artifact value of 3000 gives SkillTimer 23 seconds.
		int num = (int)PlayerArtifact.GetValue(global::Type_Entity.None, global::Type_Artifact_SkillFactor.Pet_Cooltime, PetData.Skill_Time);
		SkillTimer = (float)(PetData.Skill_Time + num) / 1000f;
		Stamina = (float)PetData.Stamina / 1000f;
		PrevState = eState.NONE;
		AttackCooltime = 0f;
		IsActive = false;
		m_speech_list.Clear();
		int pet_type = PetData.Class;
		List<DBC_Message_PetComment> list = DBC_Message_PetComment.Select((DBC_Message_PetComment d) => d.PetType == pet_type);
		foreach (DBC_Message_PetComment dBC_Message_PetComment in list)
		{
			m_speech_list.Add(dBC_Message_PetComment.Ment_English);
		}
		// The pet counts as a buff pet only when its first skill's item row has Item_Type 7.
		IsBuffPet = false;
		Skill_Execute_Count = 0;
		DBC_Attribute_PetSkill dBC_Attribute_PetSkill = DBC_Attribute_PetSkill.GetById(PetData.SkillID01);
		if (dBC_Attribute_PetSkill != null)
		{
			DBC_Attribute_IngameItem dBC_Attribute_IngameItem = DBC_Attribute_IngameItem.GetById(dBC_Attribute_PetSkill.Skill_Value);
			if (dBC_Attribute_IngameItem != null && dBC_Attribute_IngameItem.Item_Type == 7)
			{
				IsBuffPet = true;
			}
		}
		ChangeFsmState(eState.STAND, 0);
	}

	protected virtual void ProcessObject()
	{
		// While IsActive is true neither the state machine nor the timers advance.
		if (IsActive)
		{
			return;
		}
		m_FSM.Update();
		FatigueByTime();
	}

	protected virtual void FatigueByTime()
	{
		// Both timers fall by smoothDeltaTime, which keeps frame spikes from draining them
		// abruptly.
		SkillTimer -= Time.smoothDeltaTime;
		Stamina -= Time.smoothDeltaTime;
		// Stamina takes precedence: while the pet is tired, or tiredness is pending, no skill is
		// marked. Each flag is set once and left for ChangeFsmState to consume.
		if (Stamina <= 0f)
		{
			if (GetCurrentState() == eState.PET_TIRED || PrevState == eState.PET_TIRED)
			{
				return;
			}
			PrevState = eState.PET_TIRED;
		}
		else if (SkillTimer <= 0f && GetCurrentState() != eState.PET_SKILL && PrevState != eState.PET_SKILL)
		{
			PrevState = eState.PET_SKILL;
		}
	}

	private void Refresh_Shaders()
	{
		FindShader(base.gameObject);
	}

	#region SHADER
	/// <summary>
	/// Looks each renderer's shader up again by name and assigns it to the shared material, which
	/// also changes every other object using that material.
	/// </summary>
	private void FindShader(GameObject go)
	{
		Renderer[] componentsInChildren = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Material sharedMaterial = componentsInChildren[i].sharedMaterial;
			if (sharedMaterial != null && sharedMaterial.shader != null)
			{
				string name = sharedMaterial.shader.name;
				Shader shader = Shader.Find(name);
				if (shader != null)
				{
					componentsInChildren[i].sharedMaterial.shader = shader;
				}
			}
		}
	}

	#endregion

	public virtual void ChangeFsmState(eState state, int arg = 0)
	{
		// Victory bypasses any pending tiredness or skill.
		if (state == eState.PET_VICTORY)
		{
			m_FSM.ChangeState(state, arg);
			return;
		}
		// Pending tiredness replaces any requested state with PET_TIRED, passes Recovery_Time as
		// the argument and refills stamina.
		if (PrevState == eState.PET_TIRED)
		{
			state = PrevState;
			arg = PetData.Recovery_Time;
			PrevState = eState.NONE;
			Stamina = (float)PetData.Stamina / 1000f;
		}
		else if (PrevState == eState.PET_SKILL)
		{
			DBC_Attribute_PetSkill dBC_Attribute_PetSkill = DBC_Attribute_PetSkill.GetById(PetData.SkillID01);
			// When the skill row is missing or has Skill_Factor 13, PrevState stays PET_SKILL and
			// SkillTimer is not reset, so the flag remains set.
			if (dBC_Attribute_PetSkill != null && dBC_Attribute_PetSkill.Skill_Factor != 13)
			{
				state = PrevState;
				PrevState = eState.NONE;
				int num = (int)PlayerArtifact.GetValue(global::Type_Entity.None, global::Type_Artifact_SkillFactor.Pet_Cooltime, PetData.Skill_Time);
				SkillTimer = (float)(PetData.Skill_Time + num) / 1000f;
			}
		}
		m_FSM.ChangeState(state, arg);
	}

	public eState GetCurrentState()
	{
		return m_FSM.GetState();
	}

	protected void StateClear()
	{
		m_FSM.Unregister();
	}

	public virtual void SetAnimationIndex(Pet_State state)
	{
		if (null == PetAnimator)
		{
			PetAnimator = GetComponent<Animator>();
		}
		int value = (int)state;
		// The animator integer "State" receives the Pet_State order, from STAND = 0 to SKILL = 5.
		PetAnimator.SetInteger("State", value);
	}

	public enum Pet_State
	{
		STAND,
		MOVE,
		ATTACK,
		DANCE,
		TIRED,
		SKILL
	}

	/// <summary>
	/// Returns the signed angle to the target in the pet's local space divided by 180, so it runs
	/// from -1 to 1. Angles within 1 degree snap to 0; a target straight to the local right, at x 1
	/// and z 0, gives 90 degrees and so 0.5.
	/// </summary>
	public float GetRotateToTarget(UnityEngine.Vector3 target_pos)
	{
		Vector3 localPosition = base.transform.InverseTransformPoint(target_pos);
		float num = Mathf.Atan2(localPosition.x, localPosition.z) * 57.29578f;
		if ((double)num < 1.0 && (double)num > -1.0)
		{
			num = 0f;
		}
		return num / 180f;
	}
	// The nearest monster the pet may attack; when that is the excluded one, a random other.
	public GameObject FindNearestTargetEnemy(GameObject except_obj)
	{
		// This overwrites m_TargetEnemy, but a random replacement is only returned, not stored.
		SetAttackTarget();
		if (null != except_obj && m_TargetEnemy == except_obj)
			return FindRandomTarget(except_obj);
		return m_TargetEnemy;
	}

	public bool IsTargetFind()
	{
		return null != m_TargetEnemy;
	}

	/// <summary>
	/// Exposes the same machine instance that states and callers drive.
	/// </summary>
	public FiniteStateMachine<PetActor> m_StateMachine
	{
		get { return m_FSM; }
	}
}
