/*
 * Drives the minimap. Init shows the layout for the room count, collects door positions and works
 * out how camera travel maps to indicator travel. Update slides the indicator with the camera and
 * recolors actor icons by their actor's state. SpawnActor and DespawnActor keep mMiniMapActors in
 * step with game actors, using pooled icons that follow a four-point path to their door.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMiniMap : MonoBehaviour 
{
	Vector3 src_position;
	Vector3 dst_position;
	GameObject mIndicate;

	float move_factor = 0.0f;

	/// <summary>
	/// Door1 through DoorN positions in order, so index i holds door i+1. FindPath and
	/// CalcScreenRate rely on this.
	/// </summary>
	List<Vector3>		mPath_List		= new List<Vector3>();
	List<UMiniMapActor> mMiniMapActors 	= new List<UMiniMapActor>();

	public List<GameObject> MiniMaps 	= new List<GameObject>();


	void Awake ()
	{
		// 비활성
		foreach( GameObject mini_map in MiniMaps )
		{
			NGUITools.SetActiveSelf( mini_map, false );
		}

	}

	void Start () {
	
	}

	void Update()
	{
		// Indicate 움직임
		// Indicate는 카메라 이동량에 맞춰 X값 변경
		if (null != mIndicate)
		{
			int index = 0;

			RoomManager room_manager = GameStageManager.Instance.GetRoomManager;
			index = room_manager.CheckIndex();

			MoveCamera moveCamera = Camera.main.GetComponent< MoveCamera >();
			// The indicator moves only when CheckIndex is above 5. Init hides it for five rooms or
			// fewer.
			if (null != moveCamera && index > 5)
			{
				float mov = Camera.main.transform.position.x - moveCamera._minusPosition.x;

				// For example, a factor of 0.2 and a camera 10 units past its left limit put the
				// indicator 2 units right of Door1.
				mIndicate.transform.position = new Vector3(mPath_List[0].x + mov * move_factor, mIndicate.transform.position.y, mIndicate.transform.position.z);
			}
		}
		#region MiniMap Motion

		if( mMiniMapActors.Count > 0 )
		{
			for(int i = mMiniMapActors.Count - 1; i >= 0; i--)
			{
				UMiniMapActor mini_actor = mMiniMapActors[i];

				eState state = mini_actor.parentActor.GetCurrentState();

				// LockAni is reset every frame and set again only while the actor is stunned or
				// its animation is stopped.
				mini_actor.LockAni = false;

				// 행동 상태 아이콘 변경
				if( mini_actor.bArrive )
				{
					if( state == eState.KNOCK )
					{
						mini_actor.SetColor(Color.yellow);
					}
					else if( state == eState.APPEAR )
					{
						mini_actor.SetColor(Color.red);
					}
				}
				else
				{
					if(state == eState.STUN)
					{
						mini_actor.LockAni = true;

						mini_actor.SetColor(Color.white);
					}

					if(mini_actor.parentActor.bStopAni )
					{
						mini_actor.LockAni = true;
					}
				}
			}
		}
		#endregion

	}

	public void Init(int room_count)
	{
		mIndicate = Global.GetChildObject(gameObject,"Indicate");
		
		if (room_count <= 5)
		{
			mIndicate.SetActive(false);
		}
		else
		{
			mIndicate.SetActive(true);
		}

		// 미니맵의 bottom point 계산
		GameObject go = Global.GetChildObject(gameObject,"Start");
		if (null != go)
		{
			src_position = go.transform.position;
		}
		
		go = null;
		go = Global.GetChildObject(gameObject,"CrossRoad");
		if (null != go)
		{
			dst_position = go.transform.position;
		}

		// 미니맵 비활성
		foreach( GameObject mini_map in MiniMaps )
		{
			NGUITools.SetActiveSelf( mini_map, false );
		}

		// MiniMaps[0] is the three-room layout, so room_count must be at least 3 and no more than
		// MiniMaps.Count + 2.
		GameObject mini_map_obj = MiniMaps[room_count - 3];

		NGUITools.SetActiveSelf( mini_map_obj, true );

		mPath_List.Clear();

		for (int i = 1; i <= room_count; i++)
		{
			go = null;

			string door_name = "Door" + i.ToString ();
			
			go = Global.GetChildObject( mini_map_obj, door_name);
			if (null != go)
			{
				mPath_List.Add(go.transform.position);
			}
		}

		CalcScreenRate();
	}

	List<Vector3> FindPath(int index)
	{
		List<Vector3> path_list = new List<Vector3>();

		path_list.Add (src_position);
		path_list.Add (dst_position);
		// The path runs from Start to CrossRoad, then to the point on CrossRoad's line level with
		// the door, then to the door itself. index is the 1-based door number.
		Vector3 interporate = new Vector3 (mPath_List [index - 1].x, dst_position.y, dst_position.z);
		path_list.Add (interporate);
		path_list.Add (mPath_List [index - 1]);

		return path_list;
	}

	public void SpawnActor( GameActor actor, bool bFast )
	{

		if( null != actor)
		{
			int room_index = actor.DoorID;

			List<Vector3> path_list = FindPath (room_index);

			Transform entity = GamePoolManager.Instance.MainPool.Spawn ("MiniMapActor");

			UMiniMapActor mini_map = entity.gameObject.GetComponent<UMiniMapActor>();
			if( null != mini_map )
			{
				mini_map.gameObject.transform.parent = gameObject.transform;
				mini_map.gameObject.transform.localScale = new Vector3(0.7f, 0.7f);

				mini_map.Init(actor, path_list, bFast);

				mini_map.SetColor(Color.white);

				mMiniMapActors.Add( mini_map );
			}
		}
	}

	public void DespawnActor(GameActor actor)
	{
		// Does nothing when the actor has no icon.
		UMiniMapActor target = mMiniMapActors.Find( d=> d.parentActor == actor );
		if( null == target )
		{
			return;
		}

		GamePoolManager.Instance.MainPool.Despawn(target.gameObject.transform);

		mMiniMapActors.Remove( target );
	}

	public void GameOver()
	{
		// Walks backwards so RemoveAt does not shift entries that are still to be visited.
		for( int i = mMiniMapActors.Count - 1; i >= 0; i-- )
		{
			UMiniMapActor minimap_Actor = mMiniMapActors[i];

			GamePoolManager.Instance.MainPool.Despawn(minimap_Actor.gameObject.transform);

			mMiniMapActors.RemoveAt( i );
		}
	}

	void CalcScreenRate()
	{
		MoveCamera moveCamera = Camera.main.gameObject.GetComponent<MoveCamera>();

		Vector3 start_point = moveCamera._minusPosition;
		Vector3 end_point 	= moveCamera._plusPosition;
		float camera_length = (start_point - end_point).magnitude;

		int index = 0;
		
		RoomManager room_manager = GameStageManager.Instance.GetRoomManager;
		index = room_manager.CheckIndex();

		float minimap_length = (mPath_List[0] - mPath_List[index - 1]).magnitude;

		// This is the ratio of minimap span (Door1 to the door at CheckIndex) to camera span. For
		// example, 4 units of map over 20 units of camera gives 0.2.
		move_factor = minimap_length / camera_length;
	}

	public void OnSlow()
	{
		foreach( UMiniMapActor actor in mMiniMapActors )
		{
			actor.OnSlow();
		}
	}

	public void OnFast()
	{
		foreach( UMiniMapActor actor in mMiniMapActors )
		{
			actor.OnFast();
		}
	}

	public UMiniMapActor GetActor(GameActor actor)
	{
		foreach( UMiniMapActor mini_actor in mMiniMapActors )
		{
			if( mini_actor.parentActor == actor )
			{
				return mini_actor;
			}
		}

		// Returns null when the actor has no icon.
		return null;
	}
}
