/*
 * Animates a UISlider from its current value to a target rate over Direct_Time seconds. A ghost
 * marker is moved to follow the end of the filled bar. SetRate sets the target and per-second
 * speed and runs the first step at once. Update then continues each frame until the time is used
 * up, when the value snaps exactly to the target.
 */
using UnityEngine;

public class UWaveGauge : MonoBehaviour
{
    public float start_value;

    private UISlider mSlider;
    private float mCurValue;
    private float mAccTime;
    private bool mbDirect;
    public GameObject Ghost_Obj;

    private Vector3 mOrgPos;
    private float mEndValue = 1f;


    public float Direct_Time = 0.5f;

    private float mGhost_X_Pos = 14f;

	// Use this for initialization
    private void initValue()
    {
        mSlider = GetComponent<UISlider>();
        // Ghost_Obj must be assigned before Awake. Its starting local position is the position the
        // marker returns to when the slider is at 0.
        mOrgPos = Ghost_Obj.transform.localPosition;

        UISprite ghosgSprite = Ghost_Obj.GetComponent<UISprite>();
        if (null != ghosgSprite)
        {
            // Half the ghost sprite's width becomes the offset added when the bar is empty. A
            // 28-wide ghost gives 14.
            mGhost_X_Pos = ghosgSprite.localSize.x / 2;
        }
    }
	void Start () 
	{
	}

    void SceneUpdate()
    {
        if (null == mSlider)
            return;

        if (!mbDirect)
            return;

        // Once the value exactly equals the target, the step returns without moving the ghost.
        if (mSlider.value == mEndValue)
        {
            return;
        }

        mAccTime += Time.deltaTime;

        // mCurValue is in slider units per second. It is positive when falling and negative when
        // rising, so this subtraction works in both directions.
        mSlider.value -= mCurValue * Time.deltaTime;

        // Whole frames can overshoot the target before the time runs out. Setting the value to
        // mEndValue makes it end exactly on the target.
        if (mAccTime >= Direct_Time)
        {
            mSlider.value = mEndValue;
            mbDirect = false;
        }

        Vector3 endPos = mOrgPos;

        endPos.x = mSlider.foregroundWidget.transform.localPosition.x;
        endPos.x += mSlider.foregroundWidget.localSize.x * mSlider.value;
        // The ghost sits at the bar's left x, plus the filled width, plus up to half its own width
        // as the bar empties. With a foreground at x 0, width 200 and value 0.5, the offset of 14
        // gives 0 + 100 + 7 = 107.
        endPos.x += mGhost_X_Pos * (1f - mSlider.value);

        if (mSlider.value == 0)
        {
            endPos.x = mOrgPos.x;
        }
        else if (mSlider.value == 1)
        {
            // A full bar places the ghost at the background's right edge, minus its original x.
            endPos.x = mSlider.backgroundWidget.transform.localPosition.x + mSlider.backgroundWidget.localSize.x - mOrgPos.x;
        }
        Ghost_Obj.transform.localPosition = endPos;
    }

    public void SetRate(float rate)
    {
        if (null == mSlider)
        {
            mSlider = GetComponent<UISlider>();
        }

        float curValue = mSlider.value;
        mEndValue = rate;


        // Going from 1.0 to 0.4 with Direct_Time 0.5, the difference is 0.6 and the speed is 1.2
        // per second. Going from 0.2 to 0.8, the speed is -1.2, so the bar rises.
        float disValue = curValue - mEndValue;
        mCurValue = disValue / Direct_Time;

        mAccTime = 0f;
        mbDirect = true;

        // The first step runs immediately, so the bar starts moving in the same frame SetRate is
        // called.
        SceneUpdate();
    }

    void Awake()
    {
        initValue();
    }
	// Update is called once per frame
	void Update () 
	{
        SceneUpdate();
	}
}
