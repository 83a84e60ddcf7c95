/*
 * Builds per-room lookup tables from a loaded map object, then answers questions about rooms by
 * 1-based index. Init must run first: it clears the tables, walks indexes 1 to room_count looking
 * for DoorNN and RoadN children, shows ROCK objects, sets up fences from the player's equipment,
 * and sets the camera bounds from the first and last room. Door actions go through each
 * RoomActor's ApplyState, and the camera helpers map a position to its nearest room. The room list
 * is 0-based in the order rooms were found, so list slot k-1 is room k only when no door is
 * missing. Many short members at the end are other names for the same lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoomManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// A struct, so _Rooms[idx] hands back a copy; its fields are references, so calls through them
    /// still reach the scene objects.
    /// </summary>
    public struct RoomInfo
    {
        public RoomActor _RoomActor;
        public GameObject[] _SpawningPos;
    }

    /// <summary>
    /// The room_count passed to Init, not the number of rooms found; loops over 1.._RoomCount rely
    /// on ContainsKey to skip gaps.
    /// </summary>
    int _RoomCount = 0;
    /// <summary>
    /// Length of each room's spawn array; Init fills only slot 0.
    /// </summary>
    int SpawnPos_Count = 1;
    Dictionary<int, RoomInfo> _Rooms = new Dictionary<int, RoomInfo>();
    /// <summary>
    /// 0-based, in discovery order; used for camera bounds and nearest-room search.
    /// </summary>
    List<GameObject> _RoomActorObjects = new List<GameObject>();
    /// <summary>
    /// Keyed by the same 1-based index as _Rooms, but filled on its own, so a road may exist
    /// without a room.
    /// </summary>
    Dictionary<int, Vector3> _Roads = new Dictionary<int, Vector3>();

    GameObject POISON_Smoke;
    List<FenceActor> fence_Actors;
    /// <summary>
    /// World positions of the Child_Pos children, captured once per Init for GetRandomOutPos.
    /// </summary>
    List<Vector3> ChildListPos = new List<Vector3>();

    public int GetRoomCount()
    {
        return _RoomCount;
    }

    public void SetSmokeOn()
    {
        if (null != POISON_Smoke)
        {
            POISON_Smoke.SetActive(true);
        }
    }


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

	/// <summary>
	/// Clearing first lets the same manager be reused when a new map is loaded.
	/// </summary>
	public void Init(GameObject obj, int room_count)
	{
		_Rooms.Clear();
		_RoomActorObjects.Clear();
		_Roads.Clear();
        ChildListPos.Clear();

		_RoomCount = room_count;

        // The smoke stays hidden until SetSmokeOn.
        POISON_Smoke = Global.FindChild(obj, "Poison_Smoke");
        if (null != POISON_Smoke)
        {
            POISON_Smoke.SetActive(false);
        }

        GameObject childObject = Global.FindChild(obj, "Child_Pos");
        if (null != childObject)
        {
            for (int i = 0; i < childObject.transform.childCount; i++)
            {
                Transform trans = childObject.transform.GetChild(i);
                ChildListPos.Add(trans.position);
            }
        }

		SceneGame sg = Global.GetSceneGame();
        List<GameObject> rocks = new List<GameObject>();
        rocks.Clear();
        // Every collected ROCK is shown here; the loop below then hides the ROCK under each door
        // found, so a door's rock ends up hidden even if it was shown here.
        Global.CollectChildren(obj, "ROCK", ref rocks);
        foreach (GameObject r in rocks)
        {
            r.SetActive(true);
        }

        for (int ii = 1; ii <= _RoomCount; ii++)
		{
			// Door names are zero-padded (3 gives Door03) while road names are not (3 gives
			// Road3).
			string doorObjectName = string.Format("Door{0:00}", ii);
			GameObject doorObject = Global.FindChild(obj, doorObjectName);
			// A missing door skips the road lookup for that index as well, since continue leaves
			// the whole iteration.
			if (null == doorObject)
				continue;
            GameObject door_rock = Global.FindChild(doorObject, "ROCK");
            if (null != door_rock)
            {
                door_rock.SetActive(false);
            }
			
			RoomActor roomActor = doorObject.GetComponentInChildren<RoomActor>();
		
			if (null != roomActor)
			{
				roomActor.IsEditorMode = false;
				
				RoomInfo room;
				room._RoomActor = roomActor;

				room._SpawningPos = new GameObject[SpawnPos_Count];
                _RoomActorObjects.Add(room._RoomActor.gameObject);

                LampActor _Lamp = doorObject.GetComponentInChildren<LampActor>();
                if (null != _Lamp)
                {                    
                    room._RoomActor.Lamp = _Lamp;
                }

				string spawningPosName = "SpawnPosition1";
                // May store null when the room has no SpawnPosition1 child; GetSpawnPosition then
                // returns that null.
                room._SpawningPos[0] = Global.FindChild(room._RoomActor.gameObject, spawningPosName);
				
				// Add cannot hit a duplicate here because each ii is visited once after the Clear
				// above.
				_Rooms.Add(ii, room);
			}
			
			string roadName = "Road" + ii;
			GameObject road = Global.FindChild(obj, roadName);
			if (null != road)
			{
				_Roads.Add(ii, road.transform.position);
			}
		}

        // fence_Actors is only rebuilt inside this branch, which needs a current stage and a
        // SceneGame.
        if (GameStageManager.Instance.GetCurrentStage() != null)
        {
            // Holding an equipped item whose attribute ID is 3 switches every fence on and shows
            // FenceEnable_Sprite; otherwise all are switched off.
            EquipItemAttribute attr = Global.CurrentPlayerAttribute.m_EquipItemList.Find(d => d.Attribute.ID == 3);

            if (null != sg)
            {
                MapInfo mapInfo = obj.GetComponent<MapInfo>();
                FenceActor[] _Fences = obj.GetComponentsInChildren<FenceActor>();
                fence_Actors = new List<FenceActor>();
                if (attr != null)
                {
                    Debug.Log("Fence Enable");
                    for (int i = 0; i < _Fences.Length; i++)
                    {
                        if (null != mapInfo)
                        {
                            _Fences[i].ParticleName = mapInfo.Fence_Hit_Effect;
                            _Fences[i].SoundName = mapInfo.Fence_Hit_Sound;
                        }
                        fence_Actors.Add(_Fences[i]);
                        _Fences[i].SetEnable(true);
                    }
                    NGUITools.SetActive(sg.FenceEnable_Sprite, true);
                }
                else
                {
                    for (int i = 0; i < _Fences.Length; i++)
                    {
                        if (null != mapInfo)
                        {
                            _Fences[i].ParticleName = mapInfo.Fence_Hit_Effect;
                            _Fences[i].SoundName = mapInfo.Fence_Hit_Sound;
                        }
                        fence_Actors.Add(_Fences[i]);
                        _Fences[i].SetEnable(false);
                    }
                    NGUITools.SetActive(sg.FenceEnable_Sprite, false);
                }
            }
        }

        // This needs at least one room object, because it indexes the first and the last.
        InitCameraPosition();

        if (null != sg)
        {
            sg.InitVisible();
        }
		
	}

    /// <summary>
    /// Toggles the fence GameObjects themselves, not SetEnable; a stage with Disable_Fence makes
    /// this a no-op, and a current stage must exist.
    /// </summary>
    public void EnableFence(bool b)
    {
        if(GameStageManager.Instance.GetCurrentStage().Disable_Fence)
            return;

        foreach (var item in fence_Actors)
        {
            item.gameObject.SetActive(b);
        }
    }

    public void InitCameraPosition()
    {
        MoveCamera mc = Camera.main.gameObject.GetComponent<MoveCamera>();
        if (null != mc)
        {
            // Bounds are the first and last room positions pushed one unit outward on x: rooms at
            // x 0 and x 20 give -1 and 21.
            Vector3 minPos = _RoomActorObjects[0].transform.position;
            minPos.x--;            
            mc._minusPosition = minPos;

            Vector3 maxPos = _RoomActorObjects[_RoomActorObjects.Count - 1].transform.position;
            maxPos.x++;
            mc._plusPosition = maxPos;

            mc.InitializeCamera();
        }

        if (null != Global.GetPlayerActor())
        {
            // Runs after the camera is initialised, so the player is placed against the new
            // bounds.
            Global.GetPlayerActor().InitPosition();
            mc._ismove = true;
        }
    }
	
	public GameObject GetSpawnPosition(int idx)
	{
		if(_Rooms.ContainsKey(idx))
		{
			// The integer Random.Range excludes its upper bound, so with one spawn slot this
			// always picks slot 0.
			int rndomSpawnPos = Random.Range(0, SpawnPos_Count);
						
			return _Rooms[idx]._SpawningPos[rndomSpawnPos];
		}
		
		return null;
	}

    public GameObject GetSpawnIndex(int idx, int v)
    {
        if (_Rooms.ContainsKey(idx))
        {
            // v indexes the room's spawn array directly; only 0 is filled by Init.
            return _Rooms[idx]._SpawningPos[v];
        }

        return null;
    }

	public GameObject GetRoomInfo(int idx)
	{
		if(_Rooms.ContainsKey(idx))
		{
			return _Rooms[idx]._RoomActor.gameObject;
		}

		return null;
	}
	
	public void OpenDoor(int idx)
	{
		if(_Rooms.ContainsKey(idx))
		{			
            _Rooms[idx]._RoomActor.ApplyState(eState.OPEN, 0);
		}
	}

    public void MoveCameraToDoor(int idx)
    {
        // The two end rooms send the player to the camera bounds instead of the room itself: with
        // 5 rooms, 1 goes to _minusPosition, 5 to _plusPosition, 3 to list slot 2.
        if (idx > _RoomActorObjects.Count)
            return;

        MoveCamera mc = Camera.main.GetComponent<MoveCamera>();
        if (null == mc)
            return;


        PlayerActor pa = Global.GetPlayerActor();
        if (null == pa)
            return;

        Vector3 door_pos = Vector3.zero;
        if (idx == 1)
            door_pos = mc._minusPosition;
        else if (idx == _RoomCount)
            door_pos = mc._plusPosition;
        else
            door_pos = _RoomActorObjects[idx - 1].transform.position;

        pa.SetMove(door_pos);
    }

	public void OpenAllDoors()
	{
		// Missing room indexes are ignored through OpenDoor's own check.
		for(int i = 1;i <= _RoomCount;i++)
	    {
	        OpenDoor(i);
	    }
	}

    public void CloseAllDoors()
    {
        for (int i = 1; i <= _RoomCount; i++)
        {
            CloseDoor(i);
        }
    }

	public void CloseDoor(int idx)
	{
		if(_Rooms.ContainsKey(idx))
		{
            _Rooms[idx]._RoomActor.ApplyState(eState.CLOSE, 500);
		}
	}

	public void KnockDoor(int idx, int arg)
	{
		if(_Rooms.ContainsKey(idx))
		{
            _Rooms[idx]._RoomActor.ApplyState(eState.KNOCK, arg);
		}
	}

	public bool IsOpenDoor(int idx)
	{
		if (_Rooms.ContainsKey(idx))
		{
			// Reads the animator's Open parameter, not the RoomActor's current state.
			bool b = _Rooms[idx]._RoomActor.GetAnimator().GetBool("Open");
			return b;
		}
		return false;
	}

	public bool GetRoomActive(int idx)
	{
		if(_Rooms.ContainsKey(idx))
		{
			GameObject obj = _Rooms[idx]._RoomActor.gameObject;
			// Counts as on screen only when the room's pivot lands strictly inside the screen and
			// lies in front of the camera (positive local z).
			Vector3 screen_point = Camera.main.transform.InverseTransformPoint(obj.transform.position);
			Vector3 room_screen_pos = Camera.main.WorldToScreenPoint(obj.transform.position);
			
			if (room_screen_pos.x > 0f && 
			    room_screen_pos.x < Screen.width &&
			    room_screen_pos.y > 0f && 
			    room_screen_pos.y < Screen.height &&
			    screen_point.z > 0f)
			{
				return true;
			}
			
			return false;
		}
		
		return false;
	}

    public Vector3 GetCurrCameraPos()
    {
        int idx = GetCurrRoomIdx(Camera.main.transform.position);
        return _RoomActorObjects[idx - 1].transform.position;
    }

    public Vector3 GetNextCameraPos()
    {
        int idx = GetCurrRoomIdx(Camera.main.transform.position);
        // idx is 1-based, so slot idx is the next room: 4 rooms with the camera nearest room 2
        // give slot 2, room 3; at room 4 the count is not greater, so room 4 is returned.
        if (_RoomActorObjects.Count > idx)
            return _RoomActorObjects[idx].transform.position;
        else
            return _RoomActorObjects[idx - 1].transform.position;
    }

    public Vector3 GetPrevCameraPos()
    {
        int idx = GetCurrRoomIdx(Camera.main.transform.position);
        // At room 1 there is no previous room, so the current one is returned.
        if ((idx - 1) > 0)
            return _RoomActorObjects[idx - 2].transform.position;
        else
            return _RoomActorObjects[idx - 1].transform.position;
    }

    public int GetCurrRoomIdx(Vector3 pos)
    {

        float dist = 100000000.0f;
        int index = 0;
        int detectedIndex = 0;

        foreach (var item in _RoomActorObjects)
        {
            Vector3 temp = item.transform.position;
            // Only the room's z is zeroed; pos.z adds the same amount to every distance, so the
            // nearest room is decided by x and y.
            temp.z = 0;

            float ssqrt = (temp - pos).magnitude; ;
            // Strict less-than keeps the first room on a tie; an empty list returns 1.
            if (ssqrt < dist)
            {
                detectedIndex = index;
                dist = ssqrt;
            }
            index++;
        }

        return (detectedIndex + 1);
    }

    /// <summary>
    /// Returns the nearest room whose actor is in KNOCK state, measured in full 3D, or 0 when none
    /// is knocking.
    /// </summary>
    public int GetRoomIndexByKnock(Vector3 pos)
    {
        float closest_dist = 10000000.0f;
        // 문 이벤트 넘버
        int lock_index = 0;

        for (int i = 1; i <= _RoomCount; i++)
        {
            if (false == _Rooms.ContainsKey(i))
                continue;

            if (_Rooms[i]._RoomActor.GetCurrentState() != eState.KNOCK)
                continue;

            float dist = (_Rooms[i]._RoomActor.transform.position - pos).magnitude;

            if (dist < closest_dist)
            {
                lock_index = i;
                closest_dist = dist;
            }
        }

        return lock_index;
    }

    public Vector3 GetRoadPostionForKill(int idx)
    {
        if (_Roads.ContainsKey(idx))
            return _Roads[idx];

        return Vector3.zero;
    }

	public Vector3 GetMapMiddlePos()
	{
		// Needs Road1 and the road at _RoomCount, else the dictionary throws; y and z come from
		// the first road, so Road1 at x 2 and the last at x 18 give x 10.
		Vector3 b = _Roads[1];
		Vector3 e = _Roads[_RoomCount];
		
		Vector3 mapMid = b;
		mapMid.x = (b.x + e.x) / 2.0f;
		
		return mapMid;
	}
	
	public float GetWidthRoomRatio()
	{
		// Despite the name, this is the x distance from room 1 to room 2, both of which must
		// exist: rooms at x 3 and 7 give 4.
		float width = _Rooms[2]._RoomActor.transform.position.x - _Rooms[1]._RoomActor.transform.position.x;
		
		return width;
	}

    public Vector3 GetRandomOutPos()
    {
        // Needs at least one Child_Pos child; with an empty list the index 0 is out of range.
        int index = Random.Range(0, ChildListPos.Count);
        return ChildListPos[index];
    }

    // Positions by 1-based room index under the names the actors and states use: the room object,
    // and its road point (the lane in front of the room).
    public int GetCoorSize() { return _RoomCount; }
    public int MaxWayPointCount() { return _RoomCount; }
    public int stageCount { get { return _RoomCount; } }
    public int GetMaxRoom() { return _RoomCount; }
    public int GetMaxLength() { return _RoomCount; }
    public int CheckIndex() { return _RoomCount; }
    public GameObject GetCoorObject(int idx) { return GetRoomInfo(idx); }
    public GameObject FindWayPoint(int idx) { return GetRoomInfo(idx); }
    public GameObject GetMovePosition(int idx) { return GetRoomInfo(idx); }
    public GameObject GetRoomPos(int idx) { return GetRoomInfo(idx); }
    public GameObject GetMainObject(int idx) { return GetRoomInfo(idx); }
    public GameObject GetLineObject(int idx) { return GetRoomInfo(idx); }
    public GameObject GetLayerObject(int idx) { return GetRoomInfo(idx); }
    /// <summary>
    /// Takes a 0-based index and shifts it, so 0 gives room 1.
    /// </summary>
    public GameObject Getrole(int zeroBasedIdx) { return GetRoomInfo(zeroBasedIdx + 1); }
    public Vector3 GetCoor(int idx) { return GetRoadPostionForKill(idx); }
    public Vector3 GetPosition(int idx) { return GetRoadPostionForKill(idx); }
    public Vector3 Get_Front_Z_pos(int idx) { return GetRoadPostionForKill(idx); }
    public Vector3 GetMardPosition(int idx) { return GetRoadPostionForKill(idx); }
    public int Get_Nearest_Main(Vector3 pos) { return GetCurrRoomIdx(pos); }
    public int GetDoorNo(Vector3 pos) { return GetCurrRoomIdx(pos); }

    /// <summary>The room the camera is in.</summary>
    public int GetCurrentRoomNumber()
    {
        return GetCurrRoomIdx(Camera.main.transform.position);
    }

    /// <summary>A monster group comes out of its room's spawn point, else out of the room itself.</summary>
    public GameObject GetDoorByGroupID(int group) { return GetSpawnPosition(group); }
    public GameObject GetRightDoorByGroupID(int group) { return GetRoomInfo(group); }

    /// <summary>A pushed bomb opens the room it reached.</summary>
    public void Move(int idx)
    {
        OpenDoor(idx);
    }

    /// <summary>Rooms keep no per-actor data: an appearing actor has nothing to switch off here.</summary>
    public void DisableActior(int key)
    {
    }

    // First knock time per actor, kept until the actor moves on.
    Dictionary<int, int> _SavedCoor = new Dictionary<int, int>();
    /// <summary>
    /// A plain dictionary: SetSavedCoor overwrites an existing key and RemoveSavedCoor ignores a
    /// missing one.
    /// </summary>
    public bool isExistSavedCoor(int key) { return _SavedCoor.ContainsKey(key); }
    public void SetSavedCoor(int key, int value) { _SavedCoor[key] = value; }
    public void RemoveSavedCoor(int key) { _SavedCoor.Remove(key); }
}
