// Direction an actor moves in (GameActor, StateMove, StateBombMove).
public enum GameActor_Move_Direction
{
	Stay,
	Move_Forward,
	Move_Backward,
	Move_Left,
	Move_Right
}
