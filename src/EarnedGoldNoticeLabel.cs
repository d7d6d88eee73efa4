/*
 * Shows a text label for a given number of unscaled seconds, then fades its alpha to 0 over 0.2
 * seconds and destroys its own object. float.MinValue marks that no countdown is running.
 */
using UnityEngine;


public class EarnedGoldNoticeLabel : MonoBehaviour
{
    public UILabel m_earnedGoldLabel;

    /// <summary>
    /// Sentinel: the label stays idle before SetData and after the fade has started.
    /// </summary>
    private float
        m_interpolationTime = float.MinValue;

    public void SetData(string value, float interpolationTime)
    {
        m_earnedGoldLabel.text = value;
        m_interpolationTime = interpolationTime;
    }

    private void Update()
    {
        if (m_interpolationTime == float.MinValue)
        {
            return;
        }

        if (m_interpolationTime <= 0)
        {
            m_interpolationTime = float.MinValue;
            
            FadeOutEffect();
        }

        // After the fade starts, subtracting a frame's delta from float.MinValue rounds back to
        // float.MinValue, so the sentinel check still stops later frames.
        m_interpolationTime -= Assets.Script.Engine.Engine.Instance.UnscaledDeltaTime;
    }

    private void FadeOutEffect()
    {
        TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, 0.2f, 0);
        tweenAlpha.method = UITweener.Method.EaseInOut;
        tweenAlpha.from = 1;
        tweenAlpha.eventReceiver = gameObject;
        // TweenAlpha calls SelfDestroy by name on this object when the fade ends.
        tweenAlpha.callWhenFinished = "SelfDestroy";
    }

    private void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
