/*
 * A popup that previews mileage rewards. OpenDialog fills each reward row from the mileage table
 * by step number, then sizes the shared background to the widest label it found. CloseDialog
 * disposes the popup.
 */
using UnityEngine;
using ServerLibrary.Packets;

public class MileageRewardPopup : DialogComponent
{
    #region 구조체

    [System.Serializable]
    public struct RewardInfo
    {
        public UILabel StepLabel;
        public UILabel NameLabel;
    }

    #endregion

    [SerializeField]
    private GameObject m_anchorLeft = null;

    [SerializeField]
    private GameObject m_anchorRight = null;

    [SerializeField]
    private UISprite m_infoBackground = null;

    [SerializeField]
    private UITextureLoaderFromAssetBundle m_itemTexture = null;

    [SerializeField]
    private RewardInfo[] m_rewardInfos = null;

    /// <summary>
    /// This override does not call base.Awake, so DialogComponent's Awake does not run for this
    /// popup.
    /// </summary>
    protected override void Awake()
    {

    }

    protected override void Dispose()
    {
        base.Dispose();
    }

    public void OpenDialog()
    {
        SetRewardList();
    }

    public void CloseDialog()
    {
        Dispose();
    }

    private void SetTexture(string textureName)
    {
        m_itemTexture.SetTextureName(textureName);
    }

    private void SetRewardList()
    {
        string stage = UIStringDatas.GetStringData(UIStringDatas.StringData.MileageRewardPreviewStep1);
        int infoWidth = 0; // 스텝과 이름을 표시하는 오브젝트 기준의 넓이이므로, 두 수치 중 max 값을 취한다.
        for (int iter = 0; iter < m_rewardInfos.Length; ++iter )
        {
            // Rows are 0-based but steps are 1-based, so row 0 shows step 1.
            MileageTable.MileageInfo info = MileageTable.Get(iter + 1);
            // A missing step leaves that row's labels unchanged and does not count toward the
            // width.
            if( info != null )
            {
                m_rewardInfos[iter].StepLabel.text = info.m_desc;
                m_rewardInfos[iter].NameLabel.text = info.m_rewardDesc;

                if (infoWidth < m_rewardInfos[iter].StepLabel.width)
                    infoWidth = m_rewardInfos[iter].StepLabel.width;

                if (infoWidth < m_rewardInfos[iter].NameLabel.width)
                    infoWidth = m_rewardInfos[iter].NameLabel.width;
            }

            SelectedItemInfo selectedInfo = SelectedItemTable.Get(iter + 1);
        }

        // For example, a widest label of 220 gives 300, 900 gives 750, and no found steps gives
        // the minimum of 300.
        m_infoBackground.width = Mathf.Clamp( infoWidth, 300, 750 );
    }
}
