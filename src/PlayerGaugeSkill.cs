/*
 * Runs a character's special gauge skill on the player object. OnInvoke picks a class-specific
 * routine; most mark the actor as buffed and start a countdown by setting fCount to 0 and
 * fTotalTime to the duration in seconds, and OnInvoke then spawns the skill's aura. Update
 * advances the countdown each frame and refreshes the special gauge and talk line. When time runs
 * out it despawns the effects, cancels Victoria's repeating shot, runs class-specific endings and
 * clears the actor's buff state. Skill must be set through Init before OnInvoke, because every
 * routine reads it.
 */
using UnityEngine;

public class PlayerGaugeSkill : MonoBehaviour {

    /// <summary>
    /// Main effect spawned by BustersSkill; it is removed through its EffectBase when it has one,
    /// otherwise through the particle manager.
    /// </summary>
    GameObject pEffect;
    /// <summary>
    /// Length of the running skill in seconds. While it is 0 no countdown runs and Update skips all
    /// timing.
    /// </summary>
    float fTotalTime = 0.0f;
    /// <summary>
    /// Seconds elapsed since the running skill started, reset to 0 by each start routine.
    /// </summary>
    float fCount = 0.0f;
    GameObject pGOEffect;
    /// <summary>
    /// Aura spawned by OnInvoke, parented to AuraDummy or the player.
    /// </summary>
    GameObject pAuraGOEffect;
    DBC_Attribute_Skill m_Skill;

    /// <summary>
    /// Holds the skill row read by every start routine and by VictoriaSkill; Init assigns it.
    /// </summary>
    public DBC_Attribute_Skill Skill
    {
        get { return m_Skill; }
        set {
            m_Skill = value;
        }
    }

    void Start()
    {
        fTotalTime = 0.0f;
    }

    void Update()
    {
        // On stage clear the effects are removed and the countdown is stopped every frame, but
        // SetBuffSkill is not called, so the actor's buff flag is left as it was.
        if (null != GameStageManager.Instance && GameStageManager.Instance.IsStageClear)
        {
            if (null != pGOEffect)
            {
                UISprite sprite = pGOEffect.GetComponent<UISprite>();
                if (null != sprite)
                {
                    sprite.enabled = false;
                }
            }

            if (null != pEffect)
            {
                EffectBase _pEffect = pEffect.GetComponent<EffectBase>();
                if (null != _pEffect)
                {
                    _pEffect.Despawn();
                }
                else
                {
                    GameClassParticleManager.Instance.Despawner(pEffect);
                }
                pEffect = null;
            }

            if (null != pAuraGOEffect)
            {
                GameClassParticleManager.Instance.Despawner(pAuraGOEffect);
                pAuraGOEffect = null;
            }

            if (IsInvoking("VictoriaSkill"))
                CancelInvoke("VictoriaSkill");

            fTotalTime = 0.0f;
            return;
        }

        // fTotalTime doubles as the running flag: the start routines set it, and every ending path
        // sets it back to 0.
        if (fTotalTime != 0)
        {
            fCount += Time.deltaTime;

            // UpdateUI runs before the end check, so the last frame still refreshes the gauge,
            // with the remaining share clamped at 0.
            UpdateUI();

            if (fCount >= fTotalTime)
            {
                // Victoria's shots repeat for as long as the countdown runs, so they are cancelled
                // here.
                if (IsInvoking("VictoriaSkill"))
                    CancelInvoke("VictoriaSkill");

                fCount = 0.0f;
                fTotalTime = 0.0f;

                var pPlayerActor = GetComponent<PlayerActor>();

                if (null != pGOEffect)
                {
                    UISprite sprite = pGOEffect.GetComponent<UISprite>();
                    if (null != sprite)
                    {
                        sprite.enabled = false;
                    }
                }

				if (null != pEffect)
                {
                    EffectBase _pEffect = pEffect.GetComponent<EffectBase>();
                    if (null != _pEffect)
                    {
                        _pEffect.Despawn();
                    }
                    else
                    {
                        GameClassParticleManager.Instance.Despawner(pEffect);
                    }
                    pEffect = null;
                }

				if (null != pAuraGOEffect)
                {
                    GameClassParticleManager.Instance.Despawner(pAuraGOEffect);
                    pAuraGOEffect = null;
                }

                Type_Class eClass = (Type_Class)Global.CurrentPlayerAttribute.Char.Class;

				// ST23 ends by calling GreatDrawSuccess and returns before SetBuffSkill(false);
				// Zaha turns off the gauge time stamp that MonkSkill turned on.
				switch (eClass)
				{
				case Type_Class.ST23:
					GameClearManager.Instance.GreatDrawSuccess();
					return;
				case Type_Class.Zaha:
					GameObject pUIGameRoot = GameObject.Find("UIGameRoot");
					if( null != pUIGameRoot )
					{
						GameObject pSpecialGauge = Global.FindChildObject( pUIGameRoot, "SpecialGauge" );
						if( null != pSpecialGauge )
						{
							USpecialGauge uSpecialGauge = pSpecialGauge.GetComponent<USpecialGauge>();
							if( null != uSpecialGauge )
							{
								uSpecialGauge.TimeStampEnable( false );
							}
						}
					}
					break;
				}

                pPlayerActor.SetBuffSkill(false);
            }
        }
    }

    /// <summary>
    /// Removes the aura and main effect, stops Victoria's shots and the countdown, and empties the
    /// special gauge. Unlike the timeout path, it does not call SetBuffSkill.
    /// </summary>
    public void Destory()
    {
        if (null != pAuraGOEffect)
        {
            GameClassParticleManager.Instance.Despawner(pAuraGOEffect);
            pAuraGOEffect = null;
        }

        if (null != pEffect)
        {
            EffectBase _pEffect = pEffect.GetComponent<EffectBase>();
            if (null != _pEffect)
            {
                _pEffect.Despawn();
            }
            else
            {
                GameClassParticleManager.Instance.Despawner(pEffect);
            }
            pEffect = null;
        }

        if (IsInvoking("VictoriaSkill"))
            CancelInvoke("VictoriaSkill");

        fTotalTime = 0.0f;

        GameObject pUIGameRoot = GameObject.Find("UIGameRoot");
        if (null == pUIGameRoot)
            return;

        GameObject pWidget = Global.FindChildObject(pUIGameRoot, "SpecialGauge");
        if (null == pWidget)
            return;

        USpecialGauge specialGauge = pWidget.GetComponent<USpecialGauge>();
        if (null != specialGauge)
        {
            specialGauge.SetGauge(0.0f);
        }
    }

    public void Init(DBC_Attribute_Skill skill)
    {
        Skill = skill;
    }

    /// <summary>
    /// Dispatches on the current character's class. The aura is spawned after the dispatch even
    /// when the class routine returns early without starting the countdown.
    /// </summary>
    public void OnInvoke()
    {
        Type_Class eClass = (Type_Class)Global.CurrentPlayerAttribute.Char.Class;

        switch (eClass)
        {
            case Type_Class.Kael:
                TanteSkill();
                break;
            case Type_Class.Ailee:
                BustersSkill();
                break;
            case Type_Class.VanHelsing:
                VanHelsingKySkill();
                break;
            case Type_Class.Victoria:
                {
                    // Victoria has no separate routine and no riding check; the countdown starts
                    // here.
                    Global.GetPlayerActor().SetBuffSkill(true);
                    fCount = 0;
                    fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;
                    // VictoriaSkill fires at once and then every Cool_Time ms. Cool_Time 500 with
                    // Skill_ContinueTime 5000 gives a shot every 0.5 s until Update cancels it
                    // after 5 s.
                    InvokeRepeating("VictoriaSkill", 0, (float)Skill.Cool_Time / 1000.0f);
                }
                break;
            case Type_Class.Eri:
                EriSkill();
                break;
            case Type_Class.Zaha:
                MonkSkill();
                break;
            case Type_Class.Zyden:
                DragonSkill();
                break;
            case Type_Class.Eyeless:
                HermionSkill();
                break;
            case Type_Class.ST23:
                PriestSkill();
                break;
        }

        // Skill Aura Effect
        if (Skill.Skill_Aura_Effect.Length > 0)
        {
            var dummy = Global.FindChildObject(transform.gameObject, "AuraDummy");
            Vector3 position = transform.position;
            if (null != dummy)
                position = dummy.transform.position;
            Quaternion rotation = Quaternion.identity;
            // The aura is tilted -90 degrees about X; ST23 uses no rotation.
            rotation.eulerAngles = new Vector3(-90f, 0f, 0f);
            if (eClass == Type_Class.ST23)
                rotation = Quaternion.identity;
            pAuraGOEffect = GameClassParticleManager.Instance.CreateEffect(Skill.Skill_Aura_Effect, position, rotation);
            if (null != pAuraGOEffect)
            {
               
                // Parenting makes the aura follow AuraDummy, or the player object when that dummy
                // is absent.
                if (null != dummy)
                    pAuraGOEffect.transform.parent = dummy.transform;
                else
                    pAuraGOEffect.transform.parent = transform;
            }
        }
    }

    /// <summary>
    /// Shows the skill-start banner by enabling every sprite under SkillStart and toggling its
    /// TweenScale, then schedules OffSkillUI to hide the sprites 1.5 s later.
    /// </summary>
    void StartSkillUI()
    {
        GameObject pGBSceneGame = GameObject.Find("SceneGame");
        if (null == pGBSceneGame)
            return;

        SceneGame pSceneGame = pGBSceneGame.GetComponent<SceneGame>();
        if (null == pSceneGame)
            return;

        GameObject pGOSkillStart = Global.FindChildObject(pSceneGame.CharacterStatePanel, "SkillStart");
        if (null == pGOSkillStart)
            return;

        UISprite[] sprites = pGOSkillStart.GetComponentsInChildren<UISprite>();

        foreach (UISprite sprite in sprites)
        {
            sprite.enabled = true;

            if (sprite.name.Equals("Portrait"))
            {
				// The portrait sprite name is the character's icon name with "1" appended.
				sprite.spriteName = Global.GetPlayerActor().Charactor.Icon + "1";
            }
        }

        TweenScale pTweenScale = pGOSkillStart.GetComponent<TweenScale>();
        if (null != pTweenScale)
        {
            pTweenScale.Toggle();
        }

        Invoke("OffSkillUI", 1.5f);
    }

    void OffSkillUI()
    {
        GameObject pGBSceneGame = GameObject.Find("SceneGame");
        if (null == pGBSceneGame)
            return;

        SceneGame pSceneGame = pGBSceneGame.GetComponent<SceneGame>();
        if (null == pSceneGame)
            return;

        GameObject pGOSkillStart = Global.FindChildObject(pSceneGame.CharacterStatePanel, "SkillStart");
        if (null == pGOSkillStart)
            return;

        UISprite[] sprites = pGOSkillStart.GetComponentsInChildren<UISprite>();

        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].enabled = false;
        }
    }

    void TanteSkill()
    {
        PlayerActor actor = Global.GetPlayerActor();
        if (null == actor)
            return;

        // While the actor is riding, these routines return before starting the countdown, so the
        // buff does not begin.
        if (actor.IsMode_Riding())
            return;

        actor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;
    }

    void MonkSkill()
    {
        PlayerActor actor = Global.GetPlayerActor();
        if (null == actor)
            return;

        if (actor.IsMode_Riding())
            return;

        actor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;

        // SetSpecialTime receives the duration in milliseconds, not the seconds stored in
        // fTotalTime.
        GameStageManager.Instance.Get_WaveManager.actorMng.SetSpecialTime((int)Skill.Skill_ContinueTime);

        // UI
        GameObject pUIGameRoot = GameObject.Find("UIGameRoot");
        if (null == pUIGameRoot)
            return;

        GameObject pSpecialGauge = Global.FindChildObject(pUIGameRoot, "SpecialGauge");
        if (null == pSpecialGauge)
            return;

        USpecialGauge uSpecialGauge = pSpecialGauge.GetComponent<USpecialGauge>();
        if (null != uSpecialGauge)
        {
            // Turns on the gauge's time stamp, which UpdateUI fills for Zaha and Update turns off
            // when the countdown ends.
            uSpecialGauge.TimeStampEnable( true );
        }
    }

    void BustersSkill()
    {
        PlayerActor pPlayerActor = GetComponent<PlayerActor>();

        pPlayerActor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;

        // The effect starts at the right gun bone when it exists, otherwise at the player's
        // position.
        GameObject pDummy = Global.FindChildObject(transform.gameObject, "Bone_Gun_R_Shot");
        Vector3 position = transform.position;
        if (null != pDummy)
            position = pDummy.transform.position;

        GameObject pEffe = GameClassParticleManager.Instance.CreateEffect(Skill.Skill_Main_Effect, position, pPlayerActor.transform.rotation);
        if (pEffe != null)
        {
            // Parented to the player so it moves with it, and kept in pEffect so every ending path
            // can remove it.
            pEffe.transform.parent = transform;
            pEffect = pEffe;
            EffectBase pEffectBase = pEffe.GetComponent<EffectBase>();
            if (pEffectBase != null)
            {
                pEffectBase.TargetCharacter = gameObject;
                pEffectBase.m_vPosition = position;
                pEffectBase.OnStartEffect(Skill.Skill_Start_Effect);
                pEffectBase.iSkillID = Skill.ID;
                pEffectBase.Init(null, Vector3.zero);
            }
        }
    }

    void VanHelsingKySkill()
    {
        // Uses the PlayerVanHelsingky component on this object rather than the global player
        // actor.
        PlayerVanHelsingky actor = GetComponent<PlayerVanHelsingky>();
        if (null == actor)
            return;

        if (actor.IsMode_Riding())
            return;

        actor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;
    }

    void VictoriaSkill()
    {
        PlayerActor pPlayerActor = Global.GetPlayerActor();
        if (null == pPlayerActor)
            return;

        GameObject pDummy = Global.FindChildObject(gameObject, "Bone_Gun_R_Shot");
        Vector3 position = transform.position;
        if (null != pDummy)
            position = pDummy.transform.position;

        GameSoundManager.Instance.PlaySFX(Skill.Shot_Sound, false);

		// Rail 1 supplies the height and depth at which each shot starts.
		GameObject rail = GameStageManager.Instance.Get_WaveManager.GetRail(1);

        // Each call fires three shots, one per lane index: -1, 0 and 1 shift x by -1.5, 0 and +1.5
        // from the player, with y and z taken from rail 1.
        var dir = new int[] { -1, 0, 1 };

        foreach( var index in dir )
        {
            GameObject pEffe = GameClassParticleManager.Instance.CreateEffect(Skill.Skill_Main_Effect, position);
            if (null != pEffe)
            {
                var pVictoriaEffect = pEffe.GetComponent<EffectVictoriaSpecialAttack>();
                if (null != pVictoriaEffect)
                {
                    pVictoriaEffect.TargetCharacter = gameObject;
                    pVictoriaEffect.m_vPosition = gameObject.transform.position;

                    Vector3 _position = transform.position;
                    _position.x += index * 1.5f;
                    _position.y = rail.transform.position.y;
                    _position.z = rail.transform.position.z;
                    pVictoriaEffect.m_vStartPosition = _position;
                    pVictoriaEffect.iSkillID = Skill.ID;
                    pVictoriaEffect.OnStartEffect(Skill.Skill_Start_Effect);
                    // The lane index is passed to the effect's Init along with the start position
                    // set above.
                    pVictoriaEffect.Init(index);
                }
            }
        }
    }

    void EriSkill()
    {
        PlayerActor actor = Global.GetPlayerActor();
        if (null == actor)
            return;

        if (actor.IsMode_Riding())
            return;

        actor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;
    }

    void DragonSkill()
    {
        PlayerActor actor = Global.GetPlayerActor();
        if (null == actor)
            return;

        if (actor.IsMode_Riding())
            return;

        actor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;
    }

    void HermionSkill()
    {
        PlayerActor pPlayerActor = GetComponent<PlayerActor>();

        pPlayerActor.SetBuffSkill(true);
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;

        // Spawns a pooled AI copy of the current character that plays for the same fTotalTime. It
        // is placed one unit right of the player and parented to the main camera.
        Transform tfClone = GamePoolManager.Instance.MainPool.Spawn("AI_Player");
        if (null == tfClone)
            return;

        PlayerAI pPlayerAI = tfClone.GetComponent<PlayerAI>();
        pPlayerAI._DataInfo = DBC_Attribute_Char.GetById(Global.CurrentPlayerAttribute.Char.ID);
        pPlayerAI.OwnerID = pPlayerActor.Charactor.ID;
        pPlayerAI.Init();
        pPlayerAI.PlayingTime = fTotalTime;
        Vector3 pos = pPlayerActor.transform.position;
        pos.x += 1;
        pPlayerAI._AIOwner.transform.position = pos;
        pPlayerAI._AIOwner.transform.parent = Camera.main.transform;
    }

    void PriestSkill()
    {
        PlayerActor pPlayerActor = GetComponent<PlayerActor>();

        pPlayerActor.SetBuffSkill(true);
        pPlayerActor.SetTransparency();
        fCount = 0;
        fTotalTime = (float)Skill.Skill_ContinueTime / 1000.0f;

        // The start effect is created at the player's position and rotation, and is not parented
        // or tracked.
        GameClassParticleManager.Instance.CreateEffect(Skill.Skill_Start_Effect, transform.position, pPlayerActor.transform.rotation);
    }

    void UpdateUI()
    {
        GameObject pUIGameRoot = GameObject.Find("UIGameRoot");
        if (null == pUIGameRoot)
            return;

        GameObject pWidget = Global.FindChildObject(pUIGameRoot, "SpecialGauge");
        if (null == pWidget)
            return;

        USpecialGauge specialGauge = pWidget.GetComponent<USpecialGauge>();
        if (null != specialGauge)
        {
            // The gauge shows the remaining share of the duration, clamped at 0. With fTotalTime
            // 10 and fCount 2.5 it is 0.75, and Zaha's time stamp shows (int)7.5 = 7.
            float fGaugePercent = Mathf.Max(0.0f, (fTotalTime - fCount) / fTotalTime);
            specialGauge.SetGauge(fGaugePercent);

            Type_Class eClass = (Type_Class)Global.CurrentPlayerAttribute.Char.Class;

			switch (eClass)
			{
			case Type_Class.Zaha:					
				specialGauge.SetTimeStamp((int)(fTotalTime - fCount));
				break;
			}
        }

        // Talk.
        string strText = string.Format(Global.GetUIText(Type_UIText.UI_TEXT_208), (int)(fTotalTime - fCount));

        // The remaining whole seconds, formatted into the UI_TEXT_208 text, become the scene's
        // talk line on every frame of the countdown.
        GameObject pGBSceneGame = GameObject.Find("SceneGame");
        if (null != pGBSceneGame)
        {
            SceneGame pSceneGame = pGBSceneGame.GetComponent<SceneGame>();
            if (null != pSceneGame)
            {
                pSceneGame.SetTalk(strText);
            }
        }
    }

    
}
