/*
 * Drives a boss HP display made of three stacked bars and a portrait. SetRate splits one 0 to 1
 * rate into a fill value for each bar and hands it to any gauge animators on that bar. SetEnable
 * toggles every direct child, and on enabling it sets the portrait icon from the assigned boss.
 */
using UnityEngine;

public class UBossUI : MonoBehaviour {
	BossActor cachingBoss = null;

	public BossActor boss {
		get {
			return cachingBoss;
		}
		set {
			cachingBoss = value;
		}
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Toggles only direct children; the icon is set only when enabling, when a child named exactly
	/// "Portait" exists and when a boss is assigned.
	/// </summary>
	void _SetActive( bool b ){
		for( int i = 0; i <  gameObject.transform.childCount; ++i){
			Transform target = gameObject.transform.GetChild(i);
			target.gameObject.SetActive( b );
		}

		if( b ){
			GameObject port = Global. GetChildObject( gameObject, "Portait"); 
			if (null != port) {
				BossActor boss =  this.boss;
				if (null != boss) {
					UISprite sprite = port.GetComponent<UISprite>();
					if (null != sprite) {
						sprite.spriteName = boss.Attribute_Boss.Icon_Name;
					}
				}
			}
		}
	}


	void _SetRate ( float v ) {
		GameObject hp_bar_1 = Global.GetChildObject (gameObject, "HP_1");
		GameObject hp_bar_2 = Global.GetChildObject (gameObject, "HP_2");
		GameObject hp_bar_3 = Global.GetChildObject (gameObject, "HP_3");

		// Each bar covers one third of the rate. For example, v 0.5 gives HP_1 0 (1.5 minus 2,
		// clamped), HP_2 0.5 and HP_3 1 (1.5 capped).
		float dst_last = Mathf.Min(1.0f, Mathf.Max(0, v * 3 - 2));
		float dst_mid = Mathf.Min(1.0f, Mathf.Max(0, v * 3 - 1));
		float dst_first = Mathf.Min(1.0f, v * 3);

		// Expects children named HP_1, HP_2 and HP_3; each gets the same value in both gauge
		// components, whichever of them it has.
		UGaugeDirect last_hp = hp_bar_1.GetComponent<UGaugeDirect>();
		if (null != last_hp) {
			last_hp.SetGauge( dst_last );
		}

		UGaugeDirect mid_hp = hp_bar_2.GetComponent<UGaugeDirect>();
		if (null != mid_hp) {
			mid_hp.SetGauge(dst_mid);
		}

		UGaugeDirect first_hp = hp_bar_3.GetComponent<UGaugeDirect>();
		if (null != first_hp) {
			first_hp.SetGauge( dst_first );
		}

		//보스 에니메이션
		UBossGaugeDirect new_hp = hp_bar_1.GetComponent<UBossGaugeDirect>();
		if (null != new_hp) {
			new_hp.SetGauge( dst_last );
		}
		
		UBossGaugeDirect last_new_hp = hp_bar_2.GetComponent<UBossGaugeDirect>();
		if (null != last_new_hp) {
			last_new_hp.SetGauge( dst_mid );
		}

		
		UBossGaugeDirect first_new_hp = hp_bar_3.GetComponent<UBossGaugeDirect>();
		if (null != first_new_hp) {
			first_new_hp.SetGauge( dst_first );
		}

	}

	public void SetEnable( bool b ){
		_SetActive( b );
	}

	public void SetRate( float v ){
		_SetRate( v );
	}
}
