/*
 * Shows a number from a skill hit and returns itself to the pool. Init writes the value, colours
 * it red for a critical hit and yellow otherwise, and restarts its tweens. Update then adds up
 * frame time and despawns the object once m_fLifeTime has passed.
 */
using UnityEngine;

/// <summary>
/// 스킬에 의한 Text 출력 엘리먼트
/// </summary>
public class ElementText : MonoBehaviour
{
    public ElementText()
    {
    }

    bool bShow = false;
    float fTime = 0.0f;
    float m_fLifeTime = 0.5f;
    
    void Start ()
    {
	}

    void TextUpdate()
    {
        if (!bShow)
        {
            return;
        }

        fTime += Time.deltaTime;
        
        // With the 0.5 second lifetime at 60 frames a second (deltaTime about 0.0167), the label
        // stays for about 30 frames.
        if(fTime >= m_fLifeTime)
        {
            bShow = false;
            GamePoolManager.Instance.MainPool.Despawn(transform);
        }
    }

    /// <summary>
    /// 시전 활성화
    /// </summary>
    /// <param name="value"></param>
    /// <param name="bHead">치명타여부, 치명타이면 텍스트 컬러가 바뀜</param>
    public void Init(int value, bool bHead)
    {
        if(null == GamePoolManager.Instance.MainPool)
        {
            return;
        }

        UILabel textLabel = GetComponentInChildren<UILabel>();
        if (null == textLabel)
        {
            // Without a label the element has nothing to show, so it goes straight back to the
            // pool.
            GamePoolManager.Instance.MainPool.Despawn(transform);
            return;
        }
        textLabel.text = Global.FormatWithComma(value);
        if (bHead)
        {
            textLabel.color = Color.red;
        }
        else
        {
            textLabel.color = new Color(1f, 0.85f, 0.09f);
        }
        
        // Resetting the timer lets a reused pooled element run its full lifetime again.
        fTime = 0.0f;
        bShow = true;

        TweenPosition tPos = GetComponentInChildren<TweenPosition>();
        if (null != tPos)
        {
            tPos.ResetToBeginning();
            tPos.Toggle();
        }

        TweenScale tScale = GetComponentInChildren<TweenScale>();
        if (null != tScale)
        {
            tScale.ResetToBeginning();
            tScale.Toggle();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        TextUpdate();
	}
}
