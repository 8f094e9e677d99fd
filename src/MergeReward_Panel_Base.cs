/*
 * Builds a reward list and a level progress bar from the merge data, with one row and one slider
 * marker per entry, each keyed by level. Awake clones the row and marker templates, fills the
 * fixed texts and icons, and hooks the close button. It does not draw button states or slider
 * progress; those appear only when UpdateUI runs. UpdateUI redraws the buttons from each entry's
 * State and the slider from BotanyUnlockLv. Virtual members let a subclass change how rows are
 * read, how buttons are drawn and how the slider is drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MergeReward_Panel_Base : MonoBehaviour
{
    [Header("基础Item")]
    public Transform BaseItem;
    [Header("进度节点")]
    public Transform Icons;
    [Header("进度条")]
    public Image SliderValue;
    [Header("当前等级显示文本")]
    public Text LvText;
    [Header("关闭按钮")]
    public Button CloseBtn;
    [Header("左侧进度条圆圈的背景Sprites")]
    public Sprite[] SliderIconSprites;
    /// <summary>
    /// Maps a level to its row's UI references. CreatItem fills it, and SetUI and Update_BtnUI read
    /// it, so CreatItem must run first.
    /// </summary>
    protected Dictionary<int, ItemClass> mDic_lv_itemClass;
    #region Unity
    void Awake()
    {
        CreatItem();
        SetUI();
        InitSliderUI();
        CloseBtn.onClick.AddListener(CloseBtnLogic);
    }
    #endregion
    public virtual void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
        MainGameMgr.Instance.mMainGame.CheckMergetRewardTip();
    }

    #region Private
    /// <summary>
    /// The first entry reuses BaseItem and every later entry clones it under the same parent, so N
    /// entries give N rows. An empty list leaves BaseItem unmapped, and a repeated level makes
    /// Dictionary.Add throw.
    /// </summary>
    private void CreatItem()
    {
        List<MergeData> mMergeData = MergeRewardDataMgr.Instance.GetMergeDataList();
        mDic_lv_itemClass = new Dictionary<int, ItemClass>(mMergeData.Count);
        Transform mTrans;
        for (int i = 0; i < mMergeData.Count; i++)
        {
            if (i == 0)
            {
                mTrans = BaseItem;
            }
            else
            {
                mTrans = Instantiate(BaseItem, BaseItem.parent);
            }
            mDic_lv_itemClass.Add(mMergeData[i].Lv, SetItemTrans(mTrans));
        }
    }
    /// <summary>
    /// Reads row parts by fixed child paths, so these paths must match the child names of the row
    /// template.
    /// </summary>
    public virtual ItemClass SetItemTrans(Transform eampItem)
    {
        return new ItemClass()
        {
            Icon = eampItem.Find("Icon").GetImage(),
            LvText = eampItem.Find("LvBg/Text").GetText(),
            RewardInfo = eampItem.Find("RewardInfo").GetText(),
            Btn = eampItem.Find("Btn").GetButton(),
            BtnText = eampItem.Find("Btn/BtnInfo").GetText(),
            HadGetIcon = eampItem.Find("HadGetIcon")

        };
    }
    private void SetUI()
    {
        List<MergeData> mMergeData = MergeRewardDataMgr.Instance.GetMergeDataList();
        foreach (var eampMergeData in mMergeData)
        {
            ItemClass eampItemClass = mDic_lv_itemClass.TryGet(eampMergeData.Lv);
            eampItemClass.LvText.text = eampMergeData.Lv.ToString();
            // A reward of 5 shows as x5元.
            eampItemClass.RewardInfo.text = $"x{eampMergeData.RewardNums}元";
            eampItemClass.Icon.SetImage(MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(eampMergeData.Lv));
        }
    }
    #endregion
    public void UpdateUI()
    {
        Update_BtnUI();
        UpdateSliderUI();
    }
    public virtual void Update_BtnUI()
    {
        foreach (var eampMergeData in MergeRewardDataMgr.Instance.GetMergeDataList())
        {
            ItemClass eampItemClass = mDic_lv_itemClass.TryGet(eampMergeData.Lv);
            switch (eampMergeData.State)
            {
                case ButtonState.NoComplete:
                    eampItemClass.BtnText.text = "未达成";
                    eampItemClass.Btn.interactable = false;
                    break;
                // Claiming here only saves GetReward for the level and redraws; this base version
                // credits no reward.
                case ButtonState.Complete:
                    eampItemClass.BtnText.text = "领取";
                    eampItemClass.Btn.interactable = true;
                    // Removing first stops repeated UpdateUI calls from stacking click handlers.
                    eampItemClass.Btn.onClick.RemoveAllListeners();
                    eampItemClass.Btn.onClick.AddListener(() =>
                    {
                        AudioMgr.Instnace.PlayButton();
                        MergeRewardDataMgr.Instance.SetMergeData(eampMergeData.Lv, ButtonState.GetReward);
                        UpdateUI();
                    });
                    break;
                case ButtonState.GetReward:
                    eampItemClass.BtnText.text = "已完成";
                    eampItemClass.Btn.interactable = false;
                    break;
            }
        }
    }
    #region SliderUI
    /// <summary>
    /// Maps a level to its slider marker; InitSliderUI fills it and UpdateSliderUI recolours it.
    /// </summary>
    Dictionary<int, IconTrans> mDic_lv_trans = new Dictionary<int, IconTrans>();

    private void InitSliderUI()
    {
        List<MergeData> mMergeData = MergeRewardDataMgr.Instance.GetMergeDataList();
        // The first child of Icons is the marker template and is reused for the first entry, the
        // same way BaseItem is reused for rows.
        Transform mTemp = Icons.GetChild(0);
        for (int i = 0; i < mMergeData.Count; i++)
        {
            Transform mTrans = null;
            if (i == 0)
            {
                mTrans = mTemp;
            }
            else
            {
                mTrans = Instantiate(mTemp, Icons);
            }
            mDic_lv_trans.Add(mMergeData[i].Lv, SetSliderIconTrans(mTrans));
        }

        foreach (var eampMergeData in mMergeData)
        {
            mDic_lv_trans[eampMergeData.Lv].Text.text = eampMergeData.Lv + "级";
        }
    }
    protected virtual IconTrans SetSliderIconTrans(Transform eampTrans)
    {
        return new IconTrans()
        {
            Icon = eampTrans.GetImage(),
            Text = eampTrans.Find("Text").GetText()
        };
    }
    public virtual void UpdateSliderUI()
    {
        int mLv = GameData.Instance.BotanyUnlockLv;
        foreach (var item in mDic_lv_trans)
        {
            // Levels up to and including the unlocked level get sprite 1 and higher ones get
            // sprite 0, so the array needs two entries.
            if(item.Key<= mLv)
                item.Value.Icon.SetImage(SliderIconSprites[1]);
            else
                item.Value.Icon.SetImage(SliderIconSprites[0]);

        }
        // Only the denominator is converted to float, so the division is done in floats. With Min
        // 5, Max 25 and level 10, the bar fills to 5/20 = 0.25.
        SliderValue.fillAmount = (mLv - MergeRewardDataMgr.Instance.MinRewardLv) / (MergeRewardDataMgr.Instance.MaxRewardLv - MergeRewardDataMgr.Instance.MinRewardLv).
            IntToFloat();
        LvText.text = $"当前{mLv}级";
    }
    public class ItemClass
    {
        public Image Icon;
        public Text LvText;
        public Text RewardInfo;
        public Button Btn;
        public Text BtnText;

        public Transform HadGetIcon;
    }
    protected class IconTrans
    {
        public Image Icon;
        public Text Text;
    }
    #endregion
}
