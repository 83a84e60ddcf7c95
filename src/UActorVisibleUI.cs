/*
 * Keeps an edge marker for each actor passed to InvisibleActor, on the left or right column of
 * this UI. Each frame Update_Extend asks every entry whether its actor is still alive, despawns
 * the dead ones, and moves the rest to a y taken from the actor's world z. Init must run first to
 * set that depth range from room 1's position and its kill road point. VisibleActor removes a
 * marker on demand.
 */
using UnityEngine;
using System.Collections.Generic;


public class UActorVisibleUI : MonoBehaviour {

	/// <summary>
	/// Pairs a tracked actor with its pooled marker image and its side.
	/// </summary>
	public class	Visible_Info
	{
		public GameObject		target; 
		public GameObject 		visible_image;	
		public bool				bLeft = true;
		
		private UISprite indicator;
	
		
		/// <summary>
		/// Finds the child sprite named Indicate and resets it to white; if there is none,
		/// indicator stays null and colouring is skipped.
		/// </summary>
		public	void	Init()
		{
			
			UISprite[] components = visible_image.GetComponentsInChildren<UISprite>();
			
			foreach(UISprite comp in components)
			{
				if( comp.name == "Indicate")
				{
					indicator = comp;
					comp.color = Color.white;
				}
			}
		}
		
		/// <summary>
		/// Returns false once the actor has no HP or is in state 0, DIE or DISAPPEAR, which tells
		/// the caller to despawn it. The indicator turns red during an attack state flagged
		/// bMoveAttack and white in any non-attack state. An object without a GameActor is kept.
		/// </summary>
		public	bool	Update()
		{
			GameActor actor = target.GetComponent<GameActor>();
		
			if( null != actor )
			{
				if( actor.HP <= 0 || actor.GetCurrentState() == 0 || actor.GetCurrentState() == eState.DIE || actor.GetCurrentState() == eState.DISAPPEAR )
				{
					return false;
				}
				
				if(actor.GetCurrentState() == eState.ATTACK)
				{
					FSMState<GameActor> state = actor.GetState(eState.ATTACK);
					
					if( null != state && state.bMoveAttack && null != indicator)
					{
						indicator.color = Color.red;
					}
				}
				else
				{
					if(null != indicator)
						indicator.color = Color.white;
				}
			}
			
			
			return true;
		}
		
		/// <summary>
		/// Hands the image back to the main pool and clears the reference.
		/// </summary>
		public	void	Despawn()
		{
			GamePoolManager.Instance.MainPool.Despawn(visible_image.transform);
			visible_image = null;
		}
	}
	
	
	//위치 계산을 위해서이다.
	private Vector3 start_pos;
	private Vector3 end_pos;
	
	
	
	//------------------------------------------------------------------------------------
	public GameObject  LeftTop		= null;	
	public GameObject  LeftBottom 	= null;	
	public GameObject  RightTop 	= null;	
	public GameObject  RightBottom  = null;	
	
	//------------------------------------------------------------------------------------
									
	private	List<Visible_Info>	list = new List<Visible_Info>();
		

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// If room 1 has no object, start_pos keeps its earlier value.
	/// </summary>
	public	void	Init() 
	{
		GameObject player = GameStageManager.Instance.GetRoomManager.GetRoomInfo(1);
		
		if( null != player)
		{
			start_pos = player.transform.position;
		}
		
		end_pos = GameStageManager.Instance.GetRoomManager.GetRoadPostionForKill(1);
	
		
		list.Clear();
	}
	
	private	void	Update_Extend()
	{
		// Walks backwards so RemoveAt does not shift entries that have not been visited yet.
		for( int i = list.Count - 1 ; i >= 0 ; --i)
		{
			if(	false == list[i].Update() )
			{
				list[i].Despawn();
				list.RemoveAt(i);
				continue;
			}
			
			Vector3 pos= CalcVisualPosition(list[i]) ;
			
			list[i].visible_image.transform.localPosition = pos;
		}
	}
	
	void Update () {

		Update_Extend();
	}
	
	// 사라지는 액터는 그림자를 별로도 넣어줘야한다.
	public	void	InvisibleActor(GameObject obj , bool bLeft)
	{
		// A second call for an object that is already tracked does nothing.
		Visible_Info temp = list.Find(
										delegate (Visible_Info d) 
										{ 
											return d.target == obj; 
										} );
		
		if( null != temp)
			 return;
		
		Visible_Info info = new Visible_Info();
		info.target = obj;
		info.bLeft = bLeft;
		
		// Left and right markers come from different pool prefabs.
		if( bLeft)
		{	
			Transform temp_trans = GamePoolManager.Instance.MainPool.Spawn("LeftVisible");
			
			if( null != temp_trans)
			{
				info.visible_image = temp_trans.gameObject;
				info.visible_image.transform.position = Vector3.zero;
			}
		}
		else
		{
			Transform temp_trans = GamePoolManager.Instance.MainPool.Spawn("RightVisible");
			
			if( null != temp_trans)
			{
				info.visible_image = temp_trans.gameObject;
				info.visible_image.transform.position = Vector3.zero;
			}
		}
		
		if( null != info.visible_image)
		{
			// Parenting to this object puts the marker in this UI's local space, which is the
			// space CalcVisualPosition writes.
			info.visible_image.transform.parent = this.gameObject.transform;
			info.visible_image.transform.position = Vector3.zero;
			info.visible_image.transform.localScale = Vector3.one;
		}
		
		info.Init();
		
		list.Add(info);
	}
	
	public	void	VisibleActor(GameObject	obj)
	{
		Visible_Info info =  list.Find( 
										delegate (Visible_Info d) 
										{ 
											return d.target == obj; 
										} );
		
		if(null != info)
		{
			info.Despawn();
			list.Remove(info);
		}
	}
	
	private	Vector3	CalcVisualPosition(Visible_Info info)
	{
		Vector3 pos = info.target.transform.position;
		
		// Maps world depth to UI height as the anchors' vertical gap over the z gap between
		// start_pos and end_pos.
		float rate = ( LeftTop.transform.localPosition.y -  LeftBottom.transform.localPosition.y) / ( start_pos.z - end_pos.z);;
		
		// The local y is the top anchor's y plus the actor's depth from start_pos.z times rate. For
		// example, with a UI span of 400, a depth span of 20 and z 5 past start_pos.z, the rate is
		// 20 and y is the top anchor's y plus 100.
		float y = LeftTop.transform.localPosition.y + (pos.z - start_pos.z) * rate;
		
		Vector3	ret = Vector3.zero;
		
		// x and z come from the top anchor on the marker's side; only y follows the actor.
		if( info.bLeft)
			ret = LeftTop.transform.localPosition;
		else
			ret = RightTop.transform.localPosition;
			
		ret.y = y;
		
		return ret;
	}
}
