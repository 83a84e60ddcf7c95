// The top-level frames that GameFrameManager registers (keys of FrameFactory.FrameList).
public enum eFrame
{
	FRAME_NONE,
	FRAME_PROMOTE,
	FRAME_LOGIN,
	FRAME_LOBBY,
	FRAME_GAME
}
