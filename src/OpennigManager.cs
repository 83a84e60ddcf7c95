/*
 * Starts the opening scene's animations by setting the Animator's "State" integer to 8 on the
 * player and to 18 on each listed monster, at normal speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpennigManager : MonoBehaviour {
	
	public GameObject PlayerObject 					= null;
	
	public List<GameObject> Monster_List	= new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OpenningStart()
	{
		Animator m_Animator = PlayerObject.GetComponent<Animator>();
		if(null != m_Animator)
		{
			m_Animator.speed = 1.0f;
			m_Animator.SetInteger("State", 8);
		}

		foreach(GameObject Monster in Monster_List)
		{
			m_Animator = Monster.GetComponent<Animator>();
			if(null != m_Animator)
			{
				m_Animator.speed = 1.0f;
				m_Animator.SetInteger("State", 18);
			}
		}
	}
}
