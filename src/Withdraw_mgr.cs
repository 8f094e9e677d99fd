using System.Collections.Generic;
using UniRx;

/// <summary>
/// 提现面板状态:选中的档位、条件刷新信号、按顺序提现的限制和每档的提现条件。
/// 提现本身经由 WechatInfo (Withdraw_Get)。
/// </summary>
public class Withdraw_mgr
{
    private static Withdraw_mgr mInstance;
    public static Withdraw_mgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Withdraw_mgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 选中的提现金额(元),0 = 未选中
    /// </summary>
    public ReactiveProperty<float> ChangeVlaue = new ReactiveProperty<float>(0);
    /// <summary>
    /// 选中的档位按钮
    /// </summary>
    public ReactiveProperty<WithdrawBtnBase> ChangeBtn = new ReactiveProperty<WithdrawBtnBase>();
    /// <summary>
    /// Raised when the withdraw panel opens, so the condition views refresh.
    /// </summary>
    public ReactiveProperty<int> UpdateConditionSender = new ReactiveProperty<int>(0);
    /// <summary>
    /// Raised after a successful withdrawal, so every tier re-checks whether it was withdrawn.
    /// </summary>
    public ReactiveProperty<int> CheckState = new ReactiveProperty<int>(0);
    /// <summary>
    /// Result of the last ConditionIsComplete of the selected tier.
    /// </summary>
    public bool IsCompleteWithdrawCondition;

    /// <summary>
    /// Amounts of the tiers that must be withdrawn in order, ascending.
    /// </summary>
    private List<float> mList_banValue = new List<float>();
    /// <summary>
    /// Condition view of each tier, by amount (null = no condition).
    /// </summary>
    private Dictionary<float, Withdraw_Condition_base> mDic_value_condition = new Dictionary<float, Withdraw_Condition_base>();

    /// <summary>
    /// 注册需要按顺序提现的档位
    /// </summary>
    public void AddClickBan(WithdrawBtnBase btn)
    {
        if (mList_banValue.Contains(btn.WithdrawValue))
        {
            return;
        }
        mList_banValue.Add(btn.WithdrawValue);
        mList_banValue.Sort();
    }

    /// <summary>
    /// True when the registered tier just below this amount has been withdrawn (the lowest tier is
    /// always free).
    /// </summary>
    public bool IsCanClick(float withdrawValue)
    {
        int index = mList_banValue.IndexOf(withdrawValue);
        if (index <= 0)
        {
            return true;
        }
        return WechatInfo.GetWithdrawHisotryInfo().Contains(mList_banValue[index - 1]);
    }

    /// <summary>
    /// 注册档位的提现条件(可为null)
    /// </summary>
    public void AddBtnConditionInfo(WithdrawBtnBase btn, Withdraw_Condition_base condition)
    {
        mDic_value_condition[btn.WithdrawValue] = condition;
    }

    /// <summary>
    /// Whether this tier's condition is met; a tier without a condition is always met.
    /// </summary>
    public bool ConditionIsComplete(WithdrawBtnBase btn)
    {
        Withdraw_Condition_base condition = mDic_value_condition.TryGet(btn.WithdrawValue);
        if (condition == null)
        {
            return true;
        }
        condition.UpdateConditionData();
        return condition.MIsComplete;
    }
}
