/*
 * Randomly changes a leaf animation: on start, and again every Change_Time seconds of scaled time,
 * it sets the Animator's Stand parameter to a new random value.
 */
using UnityEngine;
using System;

public class LeafActor : MonoBehaviour
{
    public float Change_Time = 5.0f;

    private float Change_LeftTime = 0.0f;

    private Animator anim;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        anim = GetComponent<Animator>();
        if (null == anim) return;
        // Integer Random.Range excludes the upper bound, so this yields 0, 1 or 2.
        int rand = UnityEngine.Random.Range(0, 3);
        anim.SetInteger("Stand", rand);
    }
    // Update is called once per frame
    void Update()
    {
        if (null == anim) return;
        Change_LeftTime += Time.deltaTime;

        if (Change_LeftTime >= Change_Time)
        {
            Change_LeftTime = 0.0f;

            int rand = UnityEngine.Random.Range(0, 3);
            anim.SetInteger("Stand", rand);
        }
    }
}
