using UnityEngine;

/// <summary>
/// Flies toward the local player at 20 units per second and fires the stored skill when it arrives.
/// </summary>
public class ItemTakeEffect : UnityEngine.MonoBehaviour
{
	//Skill ID.
	int mSkillID;

	//Effect indicate that user can acquire item
	GameObject	mTakeIndecator	=	null;
	
	
	//Movement speed
	float mMoveSpeed			=	20;

	// Use this for initialization
	void Start () 
	{
	}
	
	void Update()
	{
		// Nothing moves until mTakeIndecator is set by Init.
		if(mTakeIndecator != null)
		{
			Vector3 vTargetPos			=	Global.GetPlayerActor().gameObject.transform.position;
			Vector3 dirhForward			=	(vTargetPos - this.transform.position);
			Vector3 dirhNormal			=	dirhForward.normalized;
			Vector3 mov					=	dirhNormal*mMoveSpeed*Time.deltaTime;
			
			if( mov.magnitude > dirhForward.magnitude )
			{
				this.transform.position =	vTargetPos;
				
				TakeItem();
				mTakeIndecator			=	null;
				
				GameParticleManager.Instance.Despawn(this.gameObject);
			}
			else
			{
				this.transform.position	+=	mov;
			}
		}
	}
	
	void TakeItem()
	{
		PlayerSkill skill	= Global.GetPlayerActor().GetSkill();
		if( null != skill )
		{
			skill.OnSkill( mSkillID, transform.position );
		}
	}
	
	/// <summary>
	/// The Type_SkillFactor argument is not used; only the ID is kept.
	/// </summary>
	public void Init(Type_SkillFactor t, int ID )
	{
		mSkillID	=	ID;
		mTakeIndecator	=	this.gameObject;
	}
}
