/*
 * Base class for a plant-unlock popup. SetInfo reads the plant's config from ConfigMgr and caches
 * the name, attack values, reward count and click callback in static fields. Start sends both
 * buttons to that callback with a ClickType. UpdateUI, which subclasses may override, writes the
 * cached values into the texts and icon. SetInfo must run before any click or UpdateUI call.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
//解锁植物升级的植物
public class UnlockBotanyBase: MonoBehaviour
{
    [Header("战力")] public Text AttackText;
    [Header("关闭按钮")]
    public Transform CloseBtn;
    [Header("等级Text")]
    public Text BotanyLv;
    [Header("名字Text")]
    public Text BotanyName;
    [Header("领取按钮")]
    public Transform GetBtn;
    [Header("按钮文本")]
    public Text BtnText;
    [Header("植物Icon")] public Image BotanyIcon;

    /// <summary>
    /// These fields are static, so SetInfo works before an instance exists, and all instances show
    /// the last values set.
    /// </summary>
    private static int mBotanyLv;
    private static string mBotanyName;
    private static int mAddPools;
    private static int mAttackValue;
    private static int mAttackAddition;
    
    private static Action<ClickType> mClickType;

    public enum ClickType
    {
        CloseBtn,
        GetBtn
    }
    public static void SetInfo(int botanyid,int addvalue,Action<ClickType> clicktype)
    {
        var botanyInfo = ConfigMgr.Instance.GetBotanyInfo(botanyid);
        // The plant id is stored as the level, so BotanyLv shows the id and the icon is looked up
        // by it.
        mBotanyLv = botanyid;
        mBotanyName = botanyInfo.Name;
        mAttackValue = botanyInfo.AttackValue;
        mAddPools = addvalue;
        mAttackAddition = botanyInfo.AttackAddition;
        mClickType = clicktype;
    }

    public virtual void Start()
    {
        CloseBtn.GetButton().onClick.AddListener(CloseBtnLogic);
        GetBtn.GetButton().onClick.AddListener(GetBtnLogic);
    }

    private void GetBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        mClickType(ClickType.GetBtn);
    }

    private void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        mClickType(ClickType.CloseBtn);
    }

    public virtual void UpdateUI()
    {
        AttackText.text = mAttackAddition.ToString();
        BtnText.text = string.Format("奖励:免费植物+{0}",mAddPools);
        BotanyLv.text = mBotanyLv.ToString();
        BotanyName.text = mBotanyName;
        BotanyIcon.SetImage(MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(mBotanyLv));
    }
}
