/*
 * Moves a minimap marker for a game actor along a list of waypoints and picks its sprite animation
 * from the actor's state and its direction of travel. Init places the marker on the first waypoint
 * and sets a speed that covers the whole path in the actor's MoveSpeed milliseconds. Update then
 * steps toward each waypoint in turn and sets bArrive after the last one. OnSlow and OnFast
 * recompute the speed from the state timer while the actor is spawning. OnStun sets LockAni, which
 * makes Update return before moving or animating.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMiniMapActor : MonoBehaviour
{
	public GameActor parentActor;
	/// <summary>
	/// Set by Init together with parentActor; Update only reaches it once parentActor is non-null.
	/// </summary>
	List<Vector3> moveList;
	public bool bArrive = false;

	/// <summary>
	/// Index of the waypoint being approached; Init starts it at 1 because the marker is already
	/// placed on waypoint 0.
	/// </summary>
	int nCurMoveIndex = 0;

	/// <summary>
	/// World units per second, derived in Init and replaced by OnSlow or OnFast.
	/// </summary>
	float moveSpeed;

	bool _LockAni = false;
	public bool LockAni {
		get { return _LockAni; }
		set { _LockAni = value; }
	}

	UISpriteAnimation mSkel;

	void Start()
	{
		mSkel = GetComponentInChildren<UISpriteAnimation>();
	}


	void Update()
	{
		if(LockAni)
		{
			return;
		}
		if(parentActor == null)
		{
			return;
		}
		eState state = parentActor.GetCurrentState();
		var bossBombActor = parentActor.gameObject.GetComponent<BossBombActor>();
		var isBossBomb = false;
		if( bossBombActor)
		{
			SetColor(Color.yellow);
			isBossBomb = true;
		}
		if(nCurMoveIndex < moveList.Count)
		{
			Vector3 dir		= moveList[nCurMoveIndex] - transform.position;
			Vector3 dirNormal = dir.normalized;
			Vector3 nextPos = dirNormal * moveSpeed * Time.deltaTime;

			if(mSkel != null) {

				if(state == eState.STUN) {
					if(mSkel.namePrefix.Equals("UI_GHOST_STUN") == false)
						mSkel.namePrefix = "UI_GHOST_STUN";
				}
				else if(state == eState.DIE) {
					mSkel.namePrefix = "UI_GHOST_DEATH";
				}
				else {
					// Vertical movement takes priority and shows the front animation. When the
					// marker sits exactly on its waypoint, dirNormal is zero and the current
					// prefix is kept.
					if(dirNormal.y != 0.0f) {
						if(isBossBomb) {
							if(mSkel.namePrefix.Equals("UI_BOSSBOMB_F") == false)
								mSkel.namePrefix = "UI_BOSSBOMB_F";
						}
						else {
							if(mSkel.namePrefix.Equals("UI_GHOST_FRONT") == false)
								mSkel.namePrefix = "UI_GHOST_FRONT";
						}
					}
					else if(dirNormal.x > 0.0f) {
						if(isBossBomb) {
							if(mSkel.namePrefix.Equals("UI_BOSSBOMB_R") == false)
								mSkel.namePrefix = "UI_BOSSBOMB_R";
						}
						else {
							if(mSkel.namePrefix.Equals("UI_GHOST_RIGHT") == false)
								mSkel.namePrefix = "UI_GHOST_RIGHT";
						}
					}
					else if(dirNormal.x < 0.0f) {
						if(isBossBomb) {
							if(mSkel.namePrefix.Equals("UI_BOSSBOMB_L") == false)
								mSkel.namePrefix = "UI_BOSSBOMB_L";
						}
						else {
							if(mSkel.namePrefix.Equals("UI_GHOST_LEFT") == false)
								mSkel.namePrefix = "UI_GHOST_LEFT";
						}
					}
				}

			
			}

			float nDestDist = Vector3.Distance(transform.position, moveList[nCurMoveIndex]);
			// Snap when this frame's step would pass the waypoint: at 2 units/s and a 0.05 s frame
			// the step is 0.1, so with 0.08 left the marker lands on the waypoint and the index
			// advances.
			if(nextPos.magnitude > dir.magnitude || nDestDist <= 0.001f)
			{
				transform.position = moveList[nCurMoveIndex];
				nCurMoveIndex ++;
				if(nCurMoveIndex >= moveList.Count)
				{
					bArrive = true;
				}
			}
			else {
				transform.position += nextPos;	
			}
		}

		// Once arrived the marker no longer moves, and only the attack, death or idle front
		// animation is chosen.
		if(bArrive) {
			if(state == eState.ATTACK) {
				mSkel.namePrefix = "UI_GHOST_ATTACK";
			}
			else if(state == eState.DIE) {
				mSkel.namePrefix = "UI_GHOST_DEATH";
				SetColor(Color.white);
			}
			else {
				if(isBossBomb) {
					if(mSkel.namePrefix.Equals("UI_BOSSBOMB_F") == false)
						mSkel.namePrefix = "UI_BOSSBOMB_F";
				}
				else {
					if(mSkel.namePrefix.Equals("UI_GHOST_FRONT") == false)
						mSkel.namePrefix = "UI_GHOST_FRONT";
				}
			}
		}
	}

	public void Init(GameActor actor, List<Vector3> moveList, bool isSpecial)
	{
		this.parentActor = actor;
		this.moveList = moveList;
		this.gameObject.transform.position = this.moveList[0];
		nCurMoveIndex = 1;

		float distance = 0f;
		for(int i = 1; i < this.moveList.Count; ++i)
		{
			distance += Mathf.Abs((this.moveList[i - 1] - this.moveList[i]).magnitude);
		}

		// Path length over MoveSpeed in seconds. Waypoints (0,0), (3,0), (3,4) give 7 units, and
		// MoveSpeed 3500 gives 7 / 3.5 = 2 units per second, or 4 when isSpecial.
		moveSpeed = distance / (actor.MoveSpeed / 1000.0f);
		if(isSpecial)
			moveSpeed *= 2;
		LockAni = false;

	}

	public void SetColor(Color c)
	{
		UISprite spr = GetComponentInChildren<UISprite>();
		if(null != spr) {
			spr.color = c;
		}
	}
	public void ArriveActor()
	{
		// Jumps straight to the last waypoint and marks arrival, skipping the rest of the path.
		nCurMoveIndex = moveList.Count -1;
		transform.position = moveList[nCurMoveIndex];
		bArrive = true;
	}

	public void OnStun() {
		LockAni = true;
	}

	public void OnSlow()
	{
		eState state = parentActor.GetCurrentState();
		if(state == eState.SPAWN)
		{
			FSMState<GameActor> fsmState = parentActor.GetState(eState.NONE);
			if(fsmState != null)
			{
				int remainTime = fsmState.GetRemainNextStateTime();
				// A negative remaining time leaves the current speed unchanged.
				if(remainTime < 0F)
					return;

				if(nCurMoveIndex >= moveList.Count)
					return;

				float distance = 0.0f;
				// With only the final waypoint left, the distance is just the gap to it; otherwise
				// every remaining segment between waypoints is summed as well.
				if(nCurMoveIndex == moveList.Count - 1)
				{
					distance += (moveList[nCurMoveIndex] - this.gameObject.transform.position).magnitude;
				}
				else
				{
					// As in OnFast, this sum includes the distance from the marker to its
					// current waypoint.
					for(int i = nCurMoveIndex + 1; i < moveList.Count; ++i)
					{
						distance += Mathf.Abs((moveList[i - 1] - moveList[i]).magnitude);
					}
					distance += Mathf.Abs((moveList[nCurMoveIndex] - this.gameObject.transform.position).magnitude);
				}

				// Remaining distance over remaining time, so the marker reaches the end as the
				// state timer runs out: 5 units with 2500 ms left gives 2 units per second.
				moveSpeed = distance / (remainTime / 1000.0f);
			}
		}
	}

	public void OnFast() {
		eState state = parentActor.GetCurrentState();
		if(state == eState.SPAWN) {
			FSMState<GameActor> fsmState = parentActor.GetState(eState.NONE);
			if(fsmState != null) {
				int remainTime = fsmState.GetRemainNextStateTime();
				if(remainTime < 0F)
					return;

				if(nCurMoveIndex >= moveList.Count)
					return;

				float distance = 0.0f;
				if(nCurMoveIndex == moveList.Count - 1) {
					distance += (moveList[nCurMoveIndex] - this.gameObject.transform.position).magnitude;
				}
				else {
					for(int i = nCurMoveIndex + 1; i < moveList.Count; ++i) {
						distance += Mathf.Abs((moveList[i - 1] - moveList[i]).magnitude);
					}
					distance += Mathf.Abs((moveList[nCurMoveIndex] - this.gameObject.transform.position).magnitude);
				}

				// Same recomputation as OnSlow, so arrival follows whatever time the state timer
				// now reports.
				moveSpeed = distance / (remainTime / 1000.0f);
			}
		}
	}
}
