using UnityEngine;

/// <summary>
/// One dialog that shows whichever section a SetData overload turns on: stone gain, rank-up or new
/// stage.
/// </summary>
public class GrownSuccessDialog : DialogComponent {

    // 스프라이트의 가변폭을 무시하기 위한 상수
    private const int m_arrowSize = 59;

    #region KingdomStone

    /// <summary>
    /// 왕국석 획득 타이틀 레이블
    /// </summary>
    public UILabel m_kingdomStoneTitleLabel;

    /// <summary>
    /// 획득한 왕국석 텍스쳐
    /// </summary>
    public UITextureLoaderFromAssetBundle m_kingdomStoneTexture;

    /// <summary>
    /// 획득한 왕국석 정보
    /// </summary>
    public UILabel m_kingdomStoneInfoLabel;

    /// <summary>
    /// 경험치 Bar
    /// </summary>
    public UIProgressEx m_progressbar;

    /// <summary>
    /// 경험치 Bar의 효과
    /// </summary>
    public GameObject m_progressbarEffect;

    #endregion

    #region Royal Rank Level

    /// <summary>
    /// 영웅 등급 타이틀 레이블
    /// </summary>
    public UILabel m_royalRankTitleLabel;

    /// <summary>
    /// 현재 영웅 등급의 아이콘
    /// </summary>
    public UISprite m_royalRankSprite;

    /// <summary>
    /// 이전 영웅 등급
    /// </summary>
    public UILabel m_royalRankOldRankLabel;

    /// <summary>
    /// 다음 영웅 등급
    /// </summary>
    public UILabel m_royalRankNextLabel;

    /// <summary>
    /// 이전 영웅 등급에서 다음 영웅 등급으로 향하는 화살표 이미지
    /// </summary>
    public UISprite m_arrowSprite;

    #endregion

    public GameObject m_infoContainer;

    #region New Stage

    /// <summary>
    /// 신규 스테이지 타이틀 레이블
    /// </summary>
    public UILabel m_newStageTitleLabel;

    /// <summary>
    /// 획득, 설명하는 스테이지 타입 정보 레이블
    /// </summary>
    public UILabel m_newStageInfoLabel;

    /// <summary>
    /// 스테이지 타입이 퀘스트일 때 사용되는 아이콘
    /// </summary>
    public UISprite m_newStageQuestIconSprite;

    /// <summary>
    /// 스테이지 타입이 스테이지일 때 사용되는 아이콘
    /// </summary>
    public UISprite m_newStageStageIconSprite;

    /// <summary>
    /// 스테이지 타입이 보스 스테이지일 때 사용되는 아이콘
    /// </summary>
    public UISprite m_newStageBossDungeonIconSprite;

    #endregion

    public GameObject m_kingdomStoneContainer;
    public GameObject m_royalRankContainer;
    public GameObject m_newStageContainer;

    public UILabel m_confirmButtonLabel;
    public UIButton m_confirmButton;

    public System.Action OnConfirmEvent;

    protected override void Start()
    {
        base.Start();
        m_confirmButtonLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.Confirm);
    }

    public void OnButtonClick(GameObject target)
    {
        if (OnConfirmEvent != null)
            OnConfirmEvent();

        fadeOutEffect();
    }

    /// <summary>
    /// Dot counts are the integer part of the exp values. Equal counts mean no new dot, which picks
    /// the notice text and, with both values given, the exp title.
    /// </summary>
    public void SetData(KingdomStoneTableInfo info, int newLevel, float? newLevelDotExp = null, float? oldLevelDotExp = null)
    {
        m_kingdomStoneContainer.SetActive(true);

        int oldDotCount = 0;
        if (oldLevelDotExp != null)
            oldDotCount = (int)oldLevelDotExp;

        int newDotCount = 0;
        if (newLevelDotExp != null)
            newDotCount = (int)newLevelDotExp;

        bool isSameDotCount = newDotCount == oldDotCount;


        m_kingdomStoneTitleLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.ReceiveKingdomStone);
        m_kingdomStoneTexture.SetTextureName(info.IconURL);

        m_kingdomStoneInfoLabel.text = !isSameDotCount ? "Lv." + newLevel + " " + info.Name + UIStringDatas.GetStringData(UIStringDatas.StringData.ReceiveComplete) :
                                                   "Lv." + newLevel + " " + info.Name + UIStringDatas.GetStringData(UIStringDatas.StringData.AcquireItemNotice);

        // The bar animates only when both exp values are supplied.
        if (m_progressbar != null && newLevelDotExp != null && oldLevelDotExp != null)
        {
            if (isSameDotCount)
                m_kingdomStoneTitleLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.GetExpNotice);

            m_progressbar.gameObject.SetActive(true);
            // The bar starts at the fractional part of the old exp, for example 2.35 starts at
            // 0.35.
            m_progressbar.value = (float)oldLevelDotExp % 1;
            m_progressbar.PlayProgress(1, (float)oldLevelDotExp, (float)newLevelDotExp, "#.#0%", null, null, OnCompleteProgressbar);
        }
    }

    private void OnCompleteProgressbar()
    {
        if (m_progressbarEffect != null)
            m_progressbarEffect.SetActive(false);
    }

    public void SetData(ServerLibrary.Packets.RoyalRankInfo info)
    {
        // Rank 1 finds no previous rank, so the old label shows the no-rank text instead.
        ServerLibrary.Packets.RoyalRankInfo oldRankInfo = ServerLibrary.Packets.MissionTable.GetRoyalRankInfo(info.Rank - 1);

        m_royalRankContainer.SetActive(true);

        m_royalRankTitleLabel.text = UIStringDatas.GetStringData(UIStringDatas.StringData.IncreaseRoyalRank);
        m_royalRankSprite.spriteName = info.IconURL;

        m_royalRankOldRankLabel.text = oldRankInfo != null ? oldRankInfo.Name : UIStringDatas.GetStringData(UIStringDatas.StringData.NoRoyalRank);
        // The brackets are NGUI colour markup around the new rank name.
        m_royalRankNextLabel.text = "[FF7900FF] " + info.Name + "[-]" + UIStringDatas.GetStringData(UIStringDatas.StringData.IncreaseRoyalRankComplete);

        // Must run after both labels get their text, since it reads their widths.
        SortRoyalRankDatas();
    }

    /// <summary>
    /// 획득한 영웅 등급에 대한 이전 등급과 다음 등급 정보 레이블을 동적으로 정렬한다.
    /// </summary>
    private void SortRoyalRankDatas()
    {
        // Example: arrow 59, old width 100 and new width 141 give a half size of 150.
        int labelMergeHalfSize = (m_arrowSize + m_royalRankOldRankLabel.width + m_royalRankNextLabel.width) / 2;

        // The next label sits just past the old label plus the fixed arrow width.
        m_royalRankNextLabel.transform.localPosition = new Vector3(m_arrowSize + m_royalRankOldRankLabel.width,
                                                                                  -150,
                                                                                  0);

        // Shifting the container left by half the total width centres the whole row.
        m_infoContainer.transform.localPosition = new Vector3(-labelMergeHalfSize, 0, 0);
    }

    /// <summary>
    /// Only shows the new-stage section; value is not used.
    /// </summary>
    public void SetData(int value)
    {
        m_newStageContainer.SetActive(true);
        
    }
}
