/*
 * Hides all actor parts on entry and waits for the timer, where 0 means no wait. It then reports
 * the rescue, scores the NPC, shows a thank-you line with its English name, restores the actor and
 * changes to NONE.
 */
using UnityEngine;

public class StateRescue : FSMState<GameActor>
{
	public StateRescue()
	{}
	
	public override void Enter(GameActor entity,int arg)
	{
		if (arg != 0)
		{
			NextStateTime = arg/1000.0f;
		}
		else
		{
			NextStateTime = 0f;
		}
		NextStateDeltaTime = 0.0f;
		
		ActorPart[] parts = entity.GetComponentsInChildren<ActorPart>();
		foreach (ActorPart p in parts)
		{
			p.SetActive(false);
		}
	}
	
	public override void Update (GameActor a)
	{
		if(IsNextState())
		{
			UpdateState(a);
		}
	}
	
	public override void Exit(GameActor a)
	{} 
	 
	public override void UpdateState(GameActor entity)
	{
		GameClearManager.Instance.OnRescue();

		// スコア入手のため.
		Global.CurrentGameResult.ScoreNPCKill( entity.GetNPCData().ID );

		// サンキュー♪専用.
		GameObject sceneGame_go = GameObject.Find("SceneGame");
		// Returning here also skips the unfreeze, the visibility change and the state change
		// below, although the rescue and the score have already been recorded.
		if( null == sceneGame_go ) return;
		SceneGame sceneGame = sceneGame_go.GetComponent<SceneGame>();
		if( null == sceneGame ) return;
		sceneGame.SetRescueTalk( string.Format(Global.GetUIText( Type_UIText.UI_TEXT_207 ) , entity.GetNPCData().NameEng ) );
		
		entity.Freeze(false);
		entity.ApplyVisible(true);
		entity.ChangeState(eState.NONE);
	}
}
