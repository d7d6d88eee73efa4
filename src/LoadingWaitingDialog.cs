/*
 * Shows a loading dialog that stays invisible for its first half second, measured in Engine's
 * unscaled delta, and then fades in over 0.2 seconds. Update runs that countdown. TryKill removes
 * the dialog at once if the fade-in has not begun, and otherwise fades it out. setData swaps the
 * label text with a shrinking pop and can raise the panel depth when isIAP is set.
 */
using UnityEngine;
using Assets.Script.Engine;
using ServerLibrary.Packets;

public class LoadingWaitingDialog : DialogComponent
{
    public int depthForIAP;
    public UILabel _titleLabel;

    private bool m_isStarted = false;
    /// <summary>
    /// Seconds left before the fade-in starts; -1 marks the countdown as finished or cancelled,
    /// which makes Update return at once.
    /// </summary>
    private float m_startWaitingTime = 0.5f;

    protected override void Awake()
    {
        // A zero-length tween to alpha 0 hides the dialog from its first frame, so nothing shows
        // during the start delay.
        TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0f, 0.0f);
        alpha.value = 0f;
    }

    protected override void Start()
    {

    }

    private void Update()
    {
        if (m_startWaitingTime < 0f)
        {
            return;
        }

        m_startWaitingTime -= Engine.Instance.UnscaledDeltaTime;
        // With the 0.5-second start and frames of 0.1 s, the value reaches about 0 on the fifth
        // frame; it is then pinned to -1 so StartFadeIn fires only once.
        if (m_startWaitingTime <= 0f)
        {
            m_startWaitingTime = -1f;
            StartFadeIn();
        }
    }

    private void StartFadeIn()
    {
        m_isStarted = true;
        TweenAlpha alpha = TweenAlpha.Begin(gameObject, 0.2f, 1f);
        alpha.from = 0;
        alpha.value = 0f;
        alpha.method = UITweener.Method.EaseOut;
        alpha.eventReceiver = gameObject;
        // FadeInFinished is named as a string message, which the tween sends to this GameObject
        // when it ends.
        alpha.callWhenFinished = "FadeInFinished";
    }

    public void setData(string _value, bool isIAP = false)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return;
        }

        _titleLabel.text = _value;
        // The label shrinks from three times its size to normal over 0.3 seconds.
        TweenScale scale = TweenScale.Begin(_titleLabel.gameObject, 0.3f, Vector3.one);
        scale.from = Vector3.one * 3f;
        scale.method = UITweener.Method.EaseOut;

        UIPanel panel = GetComponent<UIPanel>();
        // Depth changes only when isIAP is true and a UIPanel sits on this object; otherwise the
        // panel keeps its depth.
        if (panel != null && isIAP)
        {
            panel.depth = depthForIAP;
        }
    }

    public void setDataWithoutAnimation(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return;
        }

        _titleLabel.text = _value;
    }

    public void TryKill()
    {
        // Before the fade-in has started the dialog is still invisible, so it is disposed at once
        // without a fade-out.
        if (m_isStarted == false)
        {
            DisposeImplement();
        }
        else
        {
            fadeOutEffect();
        }
    }

    public override void fadeOutEffect(float delayTime = 0)
    {
        m_startWaitingTime = -1; // 페이드 아웃이 실행된 이후에는 시작 대기하지 않는다.
        base.fadeOutEffect(delayTime);
    }

    public override void DisposeDialog()
    {

    }

}
