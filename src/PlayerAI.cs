/*
 * Runs a helper ally character. Init spawns the character prefab, keeps its PlayerActor, picks its
 * weapon and lane, configures a four-state machine and starts it in STAY. Each Update counts
 * PlayingTime down and ticks the machine, and the states call back into Update_Target, ChangeState
 * and Destroy. When time runs out or a boss spawns, the machine goes to DISAPPEAR, and that state
 * later calls Destroy to remove both the actor and this object.
 */
using UnityEngine;

public class PlayerAI : MonoBehaviour
{
	protected FiniteStateMachine<PlayerAI> _StateMachine = new FiniteStateMachine< PlayerAI>();

	/// <summary>
	/// Stays false until Init finishes, so Update does nothing before the ally is spawned and the
	/// state machine is configured.
	/// </summary>
	private bool isrunning = false;
	private DBC_Attribute_Char _Reward;

	public string FriendName = string.Empty;

	public DBC_Attribute_Char _DataInfo
	{
		get { return _Reward; }	
		set { _Reward = value; }
	}

	private PlayerActor _AI_Owner;
	public PlayerActor _AIOwner
	{
		get { return _AI_Owner; }
		set { _AI_Owner = value; }
	}

	private GameObject _AI_AttackTarget;
	public GameObject AttackTarget
	{
		get { return _AI_AttackTarget; }
		set { _AI_AttackTarget = value; }
	}

	private int _Weapon_Code;
	public int Weapon
	{
		get { return _Weapon_Code; }
		set { _Weapon_Code = value; }
	}

	private int lane = 0;
	public int Lane
	{
		get { return lane; }
		set { lane = value; }
	}

	/// <summary>
	/// Remaining lifetime in seconds. Init resets it to 0, so it must be set after Init, or the
	/// first running frame sends the ally to DISAPPEAR.
	/// </summary>
	private float playing_time = 0f;
	public float PlayingTime
	{
		get { return playing_time; }
		set { playing_time = value; }
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	void Update ()
	{
		Update_Absorb ();
	}

	private void Update_Absorb()
	{
		if (isrunning == false)
		{
			return;
		}

		playing_time -= Time.deltaTime;
		if ((playing_time <= 0f) && (Get_State() != eState.DISAPPEAR))
		{
			ChangeState (eState.DISAPPEAR);
			// Returning here skips the state machine tick on the frame the ally starts
			// disappearing.
			return;
		}

		_StateMachine.Update();

		// A boss spawn sends the ally to DISAPPEAR, with the same guard as the timer check above.
		if ((GameStageManager.Instance.IsBossSpawn == true) && (Get_State() != eState.DISAPPEAR)) {
			ChangeState (eState.DISAPPEAR);
		}
	}

	public void UpdateTarget()
	{
		Update_Target ();
	}

	public void Update_Target()
	{
		// A target whose GameActor HP or BossActor Boss_HP has reached zero is dropped before the
		// manager checks below can return early.
		if( null != AttackTarget )
		{
			GameActor a = AttackTarget.GetComponent<GameActor> ();
			if ((a != null) && (a.HP <= 0)) {
				AttackTarget = null;
			} else {
				BossActor b = AttackTarget.GetComponent<BossActor> ();
				if ((b != null) && (b.Boss_HP <= 0f)) {
					AttackTarget = null;
				}
			}
		}

		if (null == GameStageManager.Instance.Get_WaveManager)
		{
			return;
		}
		if (null == GameStageManager.Instance.Get_WaveManager.actorMng)
		{
			return;
		}

		if (Get_State () == eState.DISAPPEAR) {
			return;
		}

		// The nearest main index is moved one step inward at both ends, so the scan over
		// start_main-1 to start_main+1 stays inside 1 to GetMaxLength. With a length of 5, a
		// nearest index of 1 scans 1 to 3 and a nearest index of 5 scans 3 to 5.
		int start_main = GameStageManager.Instance.GetRoomManager.Get_Nearest_Main (this._AIOwner.transform.position);
		if (start_main == 1) {
			start_main = 2;
		} else if (start_main == GameStageManager.Instance.GetRoomManager.GetMaxLength ()) {
			start_main -= 1;
		}

		lane = start_main;

		// The first live, visible mob found in these three lanes replaces the current target, even
		// one that is still alive.
		for (int i = (start_main - 1); i <= (start_main + 1); i++) {
			GameActor mob = GameStageManager.Instance.Get_WaveManager.actorMng.Get_Collider (i);
			if ((null != mob) && mob.IsAlive () && (mob.HP > 0) && (mob.IsMeshVisible() == true)) {
				AttackTarget = mob.gameObject;
				return;
			}
		}

		// Bosses are checked only when no lane mob qualified. If none qualifies either,
		// AttackTarget keeps what it held after the dead-target check.
		foreach (BossActor bo in GameStageManager.Instance.Get_WaveManager.actorMng.Boss_Actors)
		{
			if ((null != bo) && (bo.IsTransparentAttack == true) && (bo.Boss_HP > 0f)) {
				AttackTarget = bo.gameObject;
				break;
			}
		}
	}

	public void Init()
	{
		PlayingTime = 0f;
		InstantCharacter ();
		InitializeFSM ();
		isrunning = true;
		ChangeState (eState.STAY);
	}

	public void InstantCharacter()
    {
		string path = "Prefabs/Player/" + _DataInfo.Prefab_Name;
		GameObject instance = Global.InstantiatePrefab (path);

		GameClassParticleManager.Instance.InitFriendPool ((Type_Class)_DataInfo.Class);

		if (null != instance)
		{
			_AI_Owner = instance.GetComponent<PlayerActor>();
			_AI_Owner.IsHelperMode = true;

			_AI_Owner.Charactor = _DataInfo;
			// A found weapon is equipped only when its UsageClass matches the character class. A
			// mismatch switches to the class fallback id below, and a missing id only logs, so
			// this code assigns no weapon.
			DBC_Attribute_Weapon weapon_data = DBC_Attribute_Weapon.GetById (Weapon);
			bool basic = false;
			if (null != weapon_data) {
				if (weapon_data.UsageClass != _DataInfo.Class) {
					basic = true;
				} else {
					_AI_Owner._weapon = weapon_data;
				}
			} else {
				basic = false;
				Debug.Log ("Can not find Weapon: " + Weapon.ToString ());
			}

			if (basic) {
				Debug.Log ("Friend Wrong Weapon Equip - Change Basic Weapon : " + Weapon.ToString ());
				int basic_weapon = 0;
				switch ((Type_Class)_DataInfo.Class) 
				{
				case Type_Class.Eri:				basic_weapon = 6171;	break;
				case Type_Class.Kael:				basic_weapon = 1171;	break;
				case Type_Class.VanHelsing:			basic_weapon = 4171;	break;
				case Type_Class.Victoria:			basic_weapon = 9171;	break;
				case Type_Class.Zaha:				basic_weapon = 2171;	break;
				case Type_Class.Zyden:				basic_weapon = 5171;	break;
				default:				basic_weapon = 1001;	break;
				}

				weapon_data = DBC_Attribute_Weapon.GetById (basic_weapon);
				if (null != weapon_data) {
					_AI_Owner._weapon = weapon_data;
				}
			}

			_AI_Owner.Init (false);
			if ((null != _AI_Owner) && (null != _AI_Owner.AI_NameUI)) {
				UILabel l = _AI_Owner.AI_NameUI.GetComponentInChildren<UILabel> ();
				if (null != l) {
					l.text = FriendName;
				}
			}

			_AI_Owner.Equip_PlayerWeapon ();
			_AI_Owner.DisableTouch ();

			_AI_Owner.collider.enabled = false;

			// Applies the same inward clamp of the starting lane as Update_Target.
			lane = GameStageManager.Instance.GetRoomManager.Get_Nearest_Main (_AI_Owner.transform.position);
			if (lane == 1) {
				lane = 2;
			} else if (lane == GameStageManager.Instance.GetRoomManager.GetMaxLength ()) {
				lane = lane - 1;
			}
		}
    }

	private void InitializeFSM()
	{
		// Each eState is bound to one state object: RUN to move, ATTACK to attack, STAY to ready
		// and DISAPPEAR to end.
		_StateMachine.Unregister ();
		_StateMachine.SetOwner(this);
		_StateMachine.Configure(new StateAIMove(), eState.RUN);
		_StateMachine.Configure(new StateAIAttack(), eState.ATTACK);
		_StateMachine.Configure(new StateAIReady(), eState.STAY);
		_StateMachine.Configure(new StateAIEnd(), eState.DISAPPEAR);
	}

	/// <summary>
	/// arg is passed to the new state's Enter. The states here read a nonzero value as their
	/// duration in milliseconds.
	/// </summary>
	public void ChangeState(eState state, int arg = 0)
	{
		_StateMachine.ChangeState(state, arg);
	}

	public eState Get_State ()
	{
		return _StateMachine.GetState ();
	}

	/// <summary>
	/// Reached from the end state after its delay. It plays the teleport effect and removes the
	/// name UI before destroying the actor and this object.
	/// </summary>
	public void Destroy()
	{
		_AIOwner.Teleport_Effect ();

		_AIOwner.DestoryNameUI ();
		GameObject.Destroy (_AIOwner.gameObject);
		GameObject.Destroy (this.gameObject);
	}
	// Level of the friend's character.
	public int char_lv = 1;
	// Character ID of the player who called the helper.
	public int OwnerID = 0;
}
