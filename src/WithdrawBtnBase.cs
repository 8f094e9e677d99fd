/*
 * Base for withdrawal-amount buttons. It holds the Inspector setup, and in Awake it registers with
 * Withdraw_mgr, wires the click, and subscribes to the manager's ChangeVlaue and CheckState, so
 * every button redraws when the selection changes or a withdrawal succeeds. The virtual methods
 * are hooks for subclasses. SetBtnInfo runs before the subscriptions, so the withdrawn flag is
 * already known when the first selection state is drawn.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;

public class WithdrawBtnBase : MonoBehaviour
{
    #region 参数定义
    [Header("提现金额")]
    public float WithdrawValue = 0;
    [Header("选择按钮")]
    public Button ClickBtn;
    [Header("显示文本")]
    public Text ShowText;
    [Header("条件组件")]
    public Transform ConditionArea;
    [Header("条件组件是否常驻")]
    public bool ConditionShowing;
    [Header("选中框信息")]
    public BGFrameInfo MBGFrameInfo;

    [Serializable]
    public class BGFrameInfo
    {
        [Header("背景框")]
        public Image BGFrame;
        [Header("背景框图集")]
        public Sprite[] BGFrameSprites;
        [Header("是否为新人专享")]
        public bool IsNewItem = false;
        [Header("新人专享")]
        public Image NewIcon;
        [Header("新人专享图集")]
        public Sprite[] NewIconSprites;
        [Header("选中图标")]
        public Transform ChangeIcon;
    }
    [Header("是否激活上一档没有提现,该按钮禁止点击")]
    public bool IsBanClickByOrder = true;

    /// <summary>
    /// Once true, ChangeVlaue updates stop re-checking it; only CheckState notifications refresh it
    /// again.
    /// </summary>
    protected bool mIsHadWithdraw { get; set; }
    #endregion
    private void Awake()
    {
        if (IsBanClickByOrder)
        {
            Withdraw_mgr.Instance.AddClickBan(this);
        }
        // NewIcon is optional; when present, IsNewItem sets its visibility at start.
        if(MBGFrameInfo.NewIcon != null)
        {
            if (MBGFrameInfo.IsNewItem)
            {
                UIExtension.ShowCanvasGroup(MBGFrameInfo.NewIcon.transform);
            }
            else
            {
                UIExtension.HideCanvasGroup(MBGFrameInfo.NewIcon.transform);
            }
        }

        // SetBtnClick is virtual, so the listener runs the subclass override.
        ClickBtn.onClick.AddListener(SetBtnClick);

        SetBtnInfo();

        //提现状态
        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(value =>
        {
            // The selected button shows its condition area unless pinned, recomputes completion,
            // and redraws as selected. Every other button hides its area and redraws as
            // unselected. Already-withdrawn buttons skip the redraw.
            if (value == WithdrawValue)
            {
                if (!ConditionShowing)
                {
                    IsShowConditionArea(true);
                }
                // Runs only for the selected button, so the manager's completion flag follows the
                // latest selection.
                ConditionIsComplete();
                if (!mIsHadWithdraw)
                {
                    CheckIsHadWithdraw();
                    ChangeState();
                }
            }
            else
            {
                if (!ConditionShowing)
                {
                    IsShowConditionArea(false);
                }
                if (!mIsHadWithdraw)
                {
                    CheckIsHadWithdraw();
                    NoChangeState();
                }
            }
        }).AddTo(this);

        //检测提现是否成功
        Withdraw_mgr.Instance.CheckState.Subscribe(_=> 
        {
            CheckIsHadWithdraw();
            NoChangeState();
        }).AddTo(this);

        if (ConditionArea != null)
        {
            // GetComponent gives null when the area has no Withdraw_Condition_base, and that null
            // is passed on to the manager.
            Withdraw_mgr.Instance.AddBtnConditionInfo(this, ConditionArea.GetComponent<Withdraw_Condition_base>());
        }

        InitConditionAreaShowState();
    }

    public virtual void SetBtnClick()
    {
        AudioMgr.Instnace.PlayButton();
    }
    public virtual void SetBtnInfo() { }
    public virtual void ChangeState() { }
    public virtual void NoChangeState() { }

    public virtual void CheckIsHadWithdraw() { }

    private void InitConditionAreaShowState()
    {
        // Pinned areas are shown once here, and the selection handler never hides them because it
        // checks ConditionShowing.
        if (ConditionShowing)
        {
            UIExtension.ShowCanvasGroup(ConditionArea);
        }
    }
    public virtual void IsShowConditionArea(bool isshow) { }
    public virtual void ConditionIsComplete() { }
}
