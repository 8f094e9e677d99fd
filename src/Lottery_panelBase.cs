/*
 * Builds a lottery grid from one template item, maps reward config IDs onto grid slots, and spins
 * a highlight around the slots until it stops on the slot of a weighted-random reward. Awake
 * creates the items, fills in icons and titles, and wires the buttons. A subscription on the
 * shared animation's current transform switches each slot between its highlighted and default
 * state. A click picks the reward through SetTargetReward, then either plays an ad or runs
 * LotterAni; half a second after the spin lands, RewardLogic runs. Subclasses override the virtual
 * hooks for icons, highlighting, button state and payout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using EasyExcelGenerated;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Lottery_panelBase : MonoBehaviour
{
    [Header("生成几个抽奖选项")] public int Creats = 9;

    /// <summary>
    /// When true, the middle item is hidden and the rest become the selectable slots, e.g. 9 items
    /// leave 8 slots.
    /// </summary>
    [Header("九宫格是否留出中间最为点击目标")] public bool CenterIsNull = true;

    private string ItemName = "Item";

    [Header("抽奖按钮")] public Button LotterClickBtn;

    [Header("BaseItem")] public Transform BaseItem;

    [Header("抽奖跳动次数/循环播放圈数")] public int SkipNumbers;

    [Header("抽奖动画耗时")] public float SkipDurtionTime;

    [Header("关闭按钮")] public Button CloseBtn;

    [Header("转盘图标")] public Icons LotteryIcons;

    [System.Serializable]
    public class Icons
    {
        [Header("红包Icon")] public Sprite RedIcon;

        [Header("植物Icon")] public Sprite BotanyIcon;

        [Header("火力全开")] public Sprite AttackFullIcon;

        [Header("自动合成")] public Sprite AutoMergeIcon;
    }

    protected int mLotterRewardId;

    /// <summary>
    /// Config ID to draw weight, built lazily on the first draw.
    /// </summary>
    private Dictionary<int, int> mDic_id_weight;

    /// <summary>
    /// Slot index to the item's parts; with a hidden centre, the keys run from 0 to Creats - 2.
    /// </summary>
    public Dictionary<int, ItemTrarns> Dic_index_trans = new Dictionary<int, ItemTrarns>();

    /// <summary>
    /// 端于配置ID:窗口位置
    /// </summary>
    public Dictionary<int, int> Dic_ID_index = new Dictionary<int, int>();

    public class ItemTrarns
    {
        public Transform Item;
        public Image Icon;
        public Text Text;
        public Transform Mask;
    }

    private void Awake()
    {
        // Order matters: SetUIInfo indexes into the slots that CreatItem fills, and both run in
        // Awake before any click can arrive.
        CreatItem();
        SetUIInfo();
        SetClick();
        CloseBtn.onClick.AddListener(CloseBtnLogic);
    }

    public virtual void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
    }

    public virtual void UpdateUI()
    {
        ClickBtnState();
    }

    /// <summary>
    /// 生成必要的奖励选项
    /// </summary>
    void CreatItem()
    {
        Transform mTrans;
        // For Creats 9, centerIndex is 4: items 0 to 3 keep their index, item 4 is hidden, and
        // items 5 to 8 shift down to keys 4 to 7.
        var centerIndex = Creats / 2;
        for (int i = 0; i < Creats; i++)
        {
            if (CenterIsNull)
            {
                if (i == 0)
                {
                    // Item 0 reuses the template itself; the others are cloned under the same
                    // parent, so they follow its layout.
                    mTrans = BaseItem;
                }
                else
                {
                    mTrans = Instantiate(BaseItem, BaseItem.parent);
                }

                mTrans.name = ItemName + i;
                if (i == centerIndex)
                {
                    mTrans.HideCanvasGroup();
                }
                else if (i < centerIndex)
                {
                    Dic_index_trans.Add(i, SetIiemTrans(mTrans));
                }
                else
                {
                    Dic_index_trans.Add(i - 1, SetIiemTrans(mTrans));
                }
            }
            else
            {
                if (i == 0)
                {
                    mTrans = BaseItem;
                }
                else
                {
                    mTrans = Instantiate(BaseItem, BaseItem.parent);
                }

                mTrans.name = ItemName + i;
                Dic_index_trans.Add(i, SetIiemTrans(mTrans));
            }
        }
    }

    /// <summary>
    /// 设置Icon/Text
    /// </summary>
    public virtual void SetUIInfo()
    {
        foreach (var item in ConfigMgr.Instance.GetLotteryRewradDataList())
        {
            // Config IDs are 1-based slot positions, e.g. ID 1 fills slot 0.
            var index = item.ID - 1;

            var trans = Dic_index_trans.TryGet(index);

            trans.Icon.SetImage(SetIcon(item.Type));
            trans.Text.text = item.Tittle;
            // Dictionary.Add throws on a repeated ID, so each configured ID must be unique.
            Dic_ID_index.Add(item.ID, index);
        }

        // Every time the animation moves, all slots are visited: the one whose Item is the current
        // transform (compared by reference) is highlighted, and the rest are reset.
        LotteryExtension.LotteryAni.mLunboingTrans.Subscribe(value =>
        {
            foreach (var item in Dic_index_trans)
            {
                if (item.Value.Item == value)
                {
                    ChangingState(item.Key);
                }
                else
                {
                    DefalutState(item.Key);
                }
            }
        }).AddTo(this);
    }

    /// <summary>
    /// 点击按钮回调
    /// </summary>
    public void SetClick()
    {
        LotterClickBtn.onClick.AddListener(LotterClickLogic);
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    public virtual void LotterClickLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // The reward is picked before the branch; in this base version a watched ad only counts
        // the view and does not spin.
        SetTargetReward();

        if (NextClickIsVideo())
        {
            GameAdControl.Instance.ShowRwAd("抽奖面板", (() => { MainGameMgr.Instance.mMainGame.AddLookVideos(); }));
        }
        else
        {
            LotterAni();
        }
    }

    /// <summary>
    /// 判断下一次抽奖是视频还是免费
    /// </summary>
    /// <returns>true为视频</returns>
    public virtual bool NextClickIsVideo()
    {
        var rewardinfo = ConfigMgr.Instance.GetLotteryClickInfo();
        // Draws are numbered from 1 per day, and Condition lists the numbers that are free, e.g.
        // Condition {1, 3} with 2 draws done makes draw 3 free.
        int index = GameDataCall.Instance.DayDataCall.Lottery + 1;
        if (rewardinfo.Condition.Contains(index))
        {
            UnityEngine.Debug.LogError(">>>>" + index);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 设置抽奖按钮UI
    /// </summary>
    public virtual void ClickBtnState()
    {
        LotterClickBtn.transform.Find("videoInfo").GetText().text = NextClickIsVideo() ? "视频抽奖" : "直接抽奖";
        int curIndex = GameDataCall.Instance.DayDataCall.Lottery;
        int maxLottery = ConfigMgr.Instance.GetLotteryClickInfo().MaxLotters;
        // e.g. MaxLotters 10 with 4 draws today shows "6 left today".
        LotterClickBtn.transform.Find("IndexInfo").GetText().text = string.Format("今日还剩{0}次", maxLottery - curIndex);
    }

    /// <summary>
    /// ID权重池
    /// </summary>
    protected void SetTargetReward()
    {
        // The weights are read from config only once per panel instance.
        if (mDic_id_weight == null)
        {
            mDic_id_weight = new Dictionary<int, int>();
            foreach (var item in ConfigMgr.Instance.GetLotteryRewradDataList())
            {
                mDic_id_weight.Add(item.ID, item.Prob);
            }
        }

        // The picked ID must be a configured one, because LotterAni looks it up in Dic_ID_index,
        // whose indexer throws on an unknown key.
        mLotterRewardId = Lottery.GetRewardID_Int(mDic_id_weight);

        Debug.LogError("抽中的ID:" + mLotterRewardId);
    }

    /// <summary>
    /// 抽奖动画
    /// </summary>
    public virtual void LotterAni()
    {
        // The daily count rises here on every spin, in addition to any counting the caller does.
        GameDataCall.Instance.DayDataCall.Lottery += 1;

        List<Transform> ring = new List<Transform>();
        Transform target = null;
        var targetIndex = Dic_ID_index[mLotterRewardId];
        foreach (var item in Dic_index_trans)
        {
            if (item.Key == targetIndex)
            {
                target = item.Value.Item;
                break;
            }
        }

        // Walks the 8 slots clockwise around a 3x3 grid with an empty centre (top row 0 1 2,
        // middle 3 and 4, bottom 5 6 7); this needs slot keys 0 to 7, as produced by Creats 9 with
        // CenterIsNull.
        ring.Add(Dic_index_trans[0].Item);
        ring.Add(Dic_index_trans[1].Item);
        ring.Add(Dic_index_trans[2].Item);
        ring.Add(Dic_index_trans[4].Item);
        ring.Add(Dic_index_trans[7].Item);
        ring.Add(Dic_index_trans[6].Item);
        ring.Add(Dic_index_trans[5].Item);
        ring.Add(Dic_index_trans[3].Item);
        AudioMgr.Instnace.PlayerLotteryingBgm(true);
        // The spinning sound stops on its own timer after SkipDurtionTime, independent of the
        // animation's completion callback.
        Observable.Timer(TimeSpan.FromSeconds(SkipDurtionTime)).Subscribe(_ =>
        {
            AudioMgr.Instnace.PlayerLotteryingBgm(false);
        });
        LotteryExtension.LotteryAni.PlayOrderSkipAni(ring, target, SkipNumbers, SkipDurtionTime, (() =>
        {
            // A half-second pause after the wheel lands, before the payout runs.
            Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_ =>
            {
                RewardLogic();
            });
        }));
    }

    /// <summary>
    /// 抽奖结束后的逻辑
    /// </summary>
    public virtual void RewardLogic()
    {
    }


    #region UI设置

    /// <summary>
    /// 换算Item的Trans
    /// </summary>
    /// <param name="mtrans"></param>
    public virtual ItemTrarns SetIiemTrans(Transform mtrans)
    {
        // The base mapping has no Mask, so a subclass whose highlight toggles Mask must override
        // this method.
        return new ItemTrarns()
        {
            Item = mtrans,
            Icon = mtrans.Find("Icon").GetImage(),
            Text = mtrans.Find("Text").GetText()
        };
    }

    /// <summary>
    /// 设置Icon样式
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public virtual Sprite SetIcon(int type)
    {
        return null;
    }

    /// <summary>
    /// 默认状态
    /// </summary>
    /// <param name="index"></param>
    public virtual void DefalutState(int index)
    {
        // Default look: the item's own Image tinted white.
        Dic_index_trans[index].Item.GetImage().color = Color.white;
    }

    /// <summary>
    /// 改变状态时
    /// </summary>
    /// <param name="index"></param>
    public virtual void ChangingState(int index)
    {
        // Highlight look: the item's own Image tinted green.
        Dic_index_trans[index].Item.GetImage().color = Color.green;
    }

    #endregion
}
