/*
 * Shows one reward entry with its icon, count, grade name and two probability bars scaled
 * horizontally by rate. The normal bar uses the base reward's rate, and the bonus bar and percent
 * label use the current rate plus the event bonus. ChangeProbability updates only the bonus bar
 * and label later, either at once or through a coroutine that eases the bar from its current width
 * over m_directTime seconds.
 */
using System.Collections;

using UnityEngine;


public class DispatchRewardListRenderer : MonoBehaviour
{
    /// <summary>
    /// Rates are stored where 10000 means 100 percent: a rate of 2500 becomes 0.25, a bar at a
    /// quarter of full width and a "p0" label of 25%.
    /// </summary>
    private const float MaxRate = 10000f;

    public UITextureLoaderFromAssetBundle m_textureLoader;
    public UILabel m_countLabel;
    public UILabel m_eventLabel;
    public UILabel m_probabilityLabel;
    public UILabel m_gradelabel;

    public UISprite m_normalProbabilitySprite;
    public UISprite m_BonusProbabillitySprite;

    public float m_directTime = 1f;

    public void SetData(DispatchRewardInfo.DispatchRewardData baseRewardData, DispatchRewardInfo.DispatchRewardData data, int plusRate)
    {
        m_textureLoader.SetTextureName(UIUnitConverter.MissionRewardTypeToIcon(data.m_type, data.m_value));
        m_countLabel.text = UIUnitConverter.GetRewardCountString(data.m_type, data.m_value);
        m_gradelabel.text = UIUnitConverter.GetPackageItemGradeName(data.m_type, data.m_value);

        // The normal bar takes the base reward's rate while the bonus bar takes data plus
        // plusRate, so the gap between the two bars shows the added chance.
        float normalProbabillityValue = baseRewardData.m_rate / MaxRate;

        m_normalProbabilitySprite.gameObject.transform.localScale = new Vector3(normalProbabillityValue, 1f, 1f);

        m_eventLabel.gameObject.SetActive(plusRate > 0);

        if (plusRate > 0)
        {
            // A plusRate of 250 shows as 2.5.
            m_eventLabel.text = string.Format(UIStringDatas.GetStringData(UIStringDatas.StringData.EventDispatchDropPercent), plusRate / 100f);
        }

        // Example: m_rate 3000 and plusRate 500 give 3500 / 10000 = 0.35, shown as 35% and a bar
        // at 0.35 width.
        float totalRate = (data.m_rate + plusRate) / MaxRate;

        m_probabilityLabel.text = totalRate.ToString("p0");
        m_BonusProbabillitySprite.gameObject.transform.localScale = new Vector3(totalRate, 1f, 1f);
    }

    /// <summary>
    /// When not dispatching, the bar animates from its current width; otherwise it jumps straight
    /// to the target. An animation still running is stopped first.
    /// </summary>
    public void ChangeProbability(DispatchRewardInfo.DispatchRewardData data, bool isDispatch, int plusRate)
    {
        // Stopping first keeps an earlier DirectProbability from writing the bar and label at the
        // same time as this call.
        StopAllCoroutines();
        if (isDispatch == false)
        {
            StartCoroutine(DirectProbability(data, plusRate));
        }
        else
        {
            float totalRate = (data.m_rate + plusRate) / MaxRate;

            m_probabilityLabel.text = totalRate.ToString("p0");
            m_BonusProbabillitySprite.gameObject.transform.localScale = new Vector3(totalRate, 1f, 1f);
        }
    }

    private IEnumerator DirectProbability(DispatchRewardInfo.DispatchRewardData data, int plusRate)
    {
        // If m_directTime is zero or less, the loop never runs and the final lines set the target
        // at once.
        float remainTime = m_directTime;

        float startX = m_BonusProbabillitySprite.gameObject.transform.localScale.x;
        float targetRate = (data.m_rate + plusRate) / MaxRate;

        while (remainTime > 0f)
        {
            // The Lerp runs backwards: t starts at 1 (startX) and falls toward 0 (target).
            // Example: m_directTime 1, startX 0.2, target 0.6, remainTime 0.25 gives 0.6 + (0.2 -
            // 0.6) * 0.25 = 0.5.
            float rate = Mathf.Lerp(targetRate, startX, remainTime / m_directTime);

            m_probabilityLabel.text = rate.ToString("p0");
            m_BonusProbabillitySprite.gameObject.transform.localScale = new Vector3(rate, 1f, 1f);

            // Uses scaled frame time, so the animation follows Time.timeScale.
            remainTime -= Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }

        // The loop exits with t still above 0, so the exact target is written once after it.
        m_probabilityLabel.text = targetRate.ToString("p0");
        m_BonusProbabillitySprite.gameObject.transform.localScale = new Vector3(targetRate, 1f, 1f);
    }
}
