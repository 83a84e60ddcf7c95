/*
 * While held, moves the player left or right each frame at Speed, clamped between two marker
 * objects under the main camera. It also drags the camera by the same step scaled down, within the
 * MoveCamera limits. OnPress starts and stops the movement and swaps the button sprite between its
 * stored name and a "_Neon" variant.
 */
using UnityEngine;

public class UMoveButton : MonoBehaviour 
{
	private bool m_bMovable = false;
	/// <summary>
	/// Sprite name captured in Start; used as the idle name and as the base for the pressed name.
	/// </summary>
	private string sprName = string.Empty;
	public float Speed = 3.0f;
	public bool bLeft = true;


	// Use this for initialization
	void Start()
	{
		UISprite spr = GetComponentInChildren<UISprite>();
		if(null != spr)
		{
			sprName = spr.spriteName;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_bMovable)
		{
			if(GameStageManager.Instance == null)
				return;

			if(GameStageManager.Instance.IsPreviewMode == true)
				return;

			PlayerActor player = Global.GetPlayerActor();
			if(null == player)
				return;

			if(player.IsPause)
				return;

			if(bLeft)
			{
				player.GetAnim().SetFloat("Dir", -1.0f);
			}
			else
			{
				player.GetAnim().SetFloat("Dir", 1.0f);
			}

			player.SetAni(PlayerActor.State.MOVE);

			float deltaTime = Time.smoothDeltaTime;
			Vector3 cPrev = player.transform.position;
			Vector3 pos = player.transform.position;
			if(bLeft)
			{
				// Speed 3 with a 0.02 s smoothed frame moves the player 0.06 units.
				pos.x = player.transform.position.x - Speed * deltaTime;
			}
			else
			{
				pos.x = player.transform.position.x + Speed * deltaTime;
			}

			GameObject pStartPos = Global.FindChild(Camera.main.gameObject, "PlayerStartPosition");
			GameObject pEndPos = Global.FindChild(Camera.main.gameObject, "PlayerEndPostion");

			if(pos.x < pStartPos.transform.position.x)
			{
				pos.x = pStartPos.transform.position.x;
			}
			else if(pos.x > pEndPos.transform.position.x)
			{
				pos.x = pEndPos.transform.position.x;
			}
			
			player.transform.position = pos;

			MoveCamera moveCaamera = Camera.main.gameObject.GetComponent<MoveCamera>();
			if(null != moveCaamera) {
				if(moveCaamera._ismove){
					Vector3 cCamera = Camera.main.transform.position;
					// The camera follows the player's actual displacement after clamping, divided
					// by the player's GetSpeedWitch value, then is clamped to the MoveCamera
					// bounds.
					float cDist = (player.transform.position.x - cPrev.x) / player.GetSpeedWitch();
					cCamera.x += cDist;

					if(cCamera.x < moveCaamera._minusPosition.x) {
						cCamera.x = moveCaamera._minusPosition.x;
					}
					else if( cCamera.x > moveCaamera._plusPosition.x) {
						cCamera.x = moveCaamera._plusPosition.x;
					}

					Camera.main.transform.position = cCamera;
				}
			}
		}

	}

	void OnPress(bool isPressed)
	{
		m_bMovable = isPressed;

		UISprite spr = GetComponentInChildren<UISprite>();
		// On release with no player, the method returns before restoring the sprite or standing
		// the player.
		if(false == m_bMovable) {
			PlayerActor player = Global.GetPlayerActor();
			if(null == player)
				return;

			if(null != spr) {
				if(false == spr.spriteName.Equals(sprName))
				{
					spr.spriteName = sprName;
				}
			}
			player.Stand();
		}
		else {
			string neon = sprName + "_Neon";
			if(null != spr) {
				if(false == spr.spriteName.Equals(neon)) {
					spr.spriteName = neon;
				}
			}
		}
	}
}
