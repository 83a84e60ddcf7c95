/*
 * Flies a pooled object to a target sprite, then plays a pickup sound, enables the sprite and
 * despawns itself.
 */
using UnityEngine;

public class UCollectDirect : MonoBehaviour {
 
	///----------------------------------------------------------------------------------------------------------
	private float moveSpeed;
 	
	private bool bMove = false;
	private UISprite target;
	private float moveTime = 0.8f;
	//----------------------------------------------------------------------------------------------------------
	
	void Start () {
	}
	
	private void Update_Move()
	{
		if( false == bMove )
			return;
		Vector3 dir = target.transform.position - this.transform.position;
		
	    Vector3 vel = dir.normalized * moveSpeed * Time.smoothDeltaTime;
		
		// When this frame's step would reach or pass the target, the object snaps onto it instead
		// of overshooting.
		if(vel.magnitude  >= dir.magnitude)
		{
			this.transform.position = target.transform.position;
			GameSoundManager.Instance.PlaySFX("Get_ClearItem" , false);
			Activate_Target();
		}
		else
		{
			this.transform.position += vel;
		}
	}
	
	public void Move(Vector3 start , UISprite target_sprite)
	{
		target = target_sprite;
		// Speed is set so the current distance is covered in moveTime: 4 units away gives 5 units
		// per second. If the target moves later, the real flight time changes.
		moveSpeed = ( target.transform.position - this.transform.position).magnitude / moveTime;
		bMove = true; 
	}
	
	private void Activate_Target()
	{
		target.enabled = true;
		bMove = false;	
		GameParticleManager.Instance.Despawn(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		Update_Move();
	}
	
	public void Init( Vector3 start , UISprite target_sprite )
	{
		Move( start , target_sprite );
	}
	
	void OnDespawn()
	{
		// Despawning early still reveals the target sprite.
		Activate_Target();
	}
}
