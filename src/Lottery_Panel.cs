/*
 * Concrete lottery grid panel that fills in the base class hooks for highlighting, icons, button
 * appearance and payout. Free draws live in local data and each spin costs one. When none are
 * left, a click plays a rewarded video that adds 3 free draws instead of spinning, limited by a
 * daily video count. Once the base animation lands, RewardLogic reads the reward config for the
 * chosen ID and opens the matching popup: currency, plant, auto-merge uses or firepower uses. It
 * then re-enables the click button and refreshes the UI.
 */
using System;
using DG.Tweening;
using EasyExcelGenerated;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Lottery_Panel : Lottery_panelBase
{
   

    /// <summary>
    /// Index 0 is the free-draw look and index 1 is the video look, so the array needs at least two
    /// sprites.
    /// </summary>
    [Header("按钮Sprite")] public Sprite[] BtnSprites;
    
    [Header("视频剩余多少次")] public Text VideoRemainInfo;

    public override void UpdateUI()
    {
        base.UpdateUI();
    }

    public override void ChangingState(int index)
    {
        // Highlighting shows the slot's Mask overlay and plays a tick sound; the base calls this
        // for whichever slot the spin animation is currently on.
        Dic_index_trans[index].Mask.ShowCanvasGroup();
        AudioMgr.Instnace.PlayerLottery();
    }

    public override void DefalutState(int index)
    {
        Dic_index_trans[index].Mask.HideCanvasGroup();
         
    }

    public override Sprite SetIcon(int type)
    {
        // Maps a config Type value to its sprite; an unknown type yields null.
        switch (type)
        {
            case (int)LotteryType.Red:
                return LotteryIcons.RedIcon;
            case (int)LotteryType.Botany:
                return LotteryIcons.BotanyIcon;
            case (int)LotteryType.AutoMerge:
                return LotteryIcons.AutoMergeIcon;
            case (int)LotteryType.AttackFull:
                return LotteryIcons.AttackFullIcon;
            default: return null;
        }
    }

    public override void LotterAni()
    {
        // Blocks further clicks while the wheel spins; RewardLogic turns the button back on.
        LotterClickBtn.interactable = false;
        base.LotterAni();
    }

    public override bool NextClickIsVideo()
    {
       // Replaces the base class's config-driven schedule: the next click is a video exactly when
       // FreeLotterys is 0.
       return (GameDataCall.Instance.LocalDataCall.FreeLotterys == 0);
    }

    public override void ClickBtnState()
    {
        if (NextClickIsVideo())
        {
            LotterClickBtn.transform.GetImage().SetImage(BtnSprites[1]);
            LotterClickBtn.transform.Find("VIdeo").ShowCanvasGroup();
            LotterClickBtn.transform.Find("Free").HideCanvasGroup();
          
        }
        else
        {
            
            LotterClickBtn.transform.GetImage().SetImage(BtnSprites[0]);

            LotterClickBtn.transform.Find("VIdeo").HideCanvasGroup();
            LotterClickBtn.transform.Find("Free").ShowCanvasGroup();
        }

        // Locks the button with a grey 200/255 tint only when the next click would be a video and
        // today's videos have reached the maximum.
        if (NextClickIsVideo() && GameDataCall.Instance.DayDataCall.VideoLotters ==
            GameDataCall.Instance.DayDataCall.VideMaxLotters)
        {
            LotterClickBtn.interactable = false;
            LotterClickBtn.transform.Find("VIdeo/Image").GetImage().color = new Color(200 / 255f,
                200 / 255f, 200 / 255f);
        }
        else
        {
            LotterClickBtn.interactable = true;
            LotterClickBtn.transform.Find("VIdeo/Image").GetImage().color = Color.white;
        }

        // The free label shows "n/3"; the 3 matches the three free draws granted per watched
        // video.
        LotterClickBtn.transform.Find("Free/Text").GetText().text =
            string.Format("{0}/{1}", GameDataCall.Instance.LocalDataCall.FreeLotterys,
                3);
        // Daily videos left, e.g. a max of 5 with 2 watched gives "3".
        var remains = (GameDataCall.Instance.DayDataCall.VideMaxLotters -
                       GameDataCall.Instance.DayDataCall.VideoLotters).ToString();
        VideoRemainInfo.text = string.Format("看视频剩余:{0}次", remains);
    }

    public override void RewardLogic()
    {
        // The ID looked up here is the one picked by SetTargetReward before the spin.
        var rewardInfo = ConfigMgr.Instance.GetLotteryRewardData(mLotterRewardId);

        var lotteryType = (LotteryType) rewardInfo.Type;
        switch (lotteryType)
        {
            case LotteryType.Red:
                
                var vol = rewardInfo.MaxValue;
                // The configured maximum goes through the volume manager, and the adjusted value
                // is both shown in the popup and later added.
                vol = GameVolumeGetMgr.Instance.LotterVolume(vol);
                MainGameMgr.Instance.mMainGame.OpenRedPanel_Three(vol, (type =>
                {
                    // Runs when the popup reports back: it plays the gain animation, adds the
                    // amount and records it under the label "lottery reward".
                    MainGameMgr.Instance.mMainGame.VolumeAddAnimation();
                    MainGameMgr.Instance.mMainGame.AddGameVolume(vol);
                    GameVolumeInfoMgr.Instance.AddInfo("抽奖奖励",vol);
                }));
                break;

            case LotteryType.Botany:
                // Random.Range with int bounds excludes the upper value, so the amount shown is
                // between Number[0] and Number[1]-1.
                var number = Random.Range(rewardInfo.Number[0], rewardInfo.Number[1]);
                BotanyUnlock_3.Setinfo(GameData.Instance.BotanyUnlockLv, number, (type =>
                {
                    switch (type)
                    {
                        // Closing and collecting both add the same number of plants, and either
                        // way the popup is popped afterwards.
                        case BotanyUnlock_3.ButtonType.CloseBtn:
                            MainGameMgr.Instance.mMainGame.AddBotanyPools(number);

                            break;

                        case BotanyUnlock_3.ButtonType.GetBtn:
                            MainGameMgr.Instance.mMainGame.AddBotanyPools(number);
                            break;
                    }

                    UIPanelManager.Instance.PopPanel();
                }));
                UIPanelManager.Instance.PushPanel(PanelType.Windows_3_botany);
                break;

            case LotteryType.AutoMerge:
                // Here rewardInfo.Time is a count of free auto-merge uses to add, not a duration.
                Windows_InfoTipBase.SetAutomergeInfo(string.Format("奖励合成次数 x{0}", rewardInfo.Time),
                    (click =>
                    {
                        MainGameMgr.Instance.mMainGame.AddAutomergeFreeRemains(rewardInfo.Time);
                    }));
                UIPanelManager.Instance.PushPanel(PanelType.Windows_InfoTip);
                break;

            // Here rewardInfo.Time is likewise a count of free firepower uses.
            case LotteryType.AttackFull:
                Windows_InfoTipBase.SetAttackInfo(string.Format("奖励十倍火力次数 x{0}", rewardInfo.Time),
                    (click =>
                    {
                        MainGameMgr.Instance.mMainGame.AddAttackFullFreeRemins(rewardInfo.Time);
                    }));
                UIPanelManager.Instance.PushPanel(PanelType.Windows_InfoTip);
                break;
            case LotteryType.None:
                break;
        }

        // Runs right after the popup is requested, without waiting for its callback, and for every
        // reward type, including None.
        LotterClickBtn.interactable = true;
        UpdateUI();
    }

    public override void LotterClickLogic()
    {
        // Counts the click in both daily and lifetime totals, whether it ends up as a video or a
        // spin. On the free path, the base LotterAni adds one more to the daily total, so a spin
        // raises it by two and a video click by one.
        GameDataCall.Instance.DayDataCall.Lottery += 1;
        GameDataCall.Instance.LocalDataCall.Lottery += 1;
        // A reward is picked before the branch is known; on the video path no spin follows, and
        // the next click picks again.
        SetTargetReward();

        if (NextClickIsVideo())
        {
            UmengDisMgr.Instance.CountOnPeoples("lottery_videop");
            UmengDisMgr.Instance.CountOnNumber("lottery_videou");
            GameAdControl.Instance.ShowRwAd("lucky_cj_video", (() =>
            {
                // A completed video spins nothing: it records one daily video and grants 3 free
                // draws, and UpdateUI switches the button back to its free look.
                GameDataCall.Instance.DayDataCall.VideoLotters += 1;
                GameDataCall.Instance.LocalDataCall.FreeLotterys += 3;
                TipShow.Instance.Show("获取次数成功");
                UpdateUI();
                MainGameMgr.Instance.mMainGame.AddLookVideos();
            }));
           
        }
        else
        {
            UmengDisMgr.Instance.CountOnPeoples("lotteryp");
            UmengDisMgr.Instance.CountOnNumber("lotteryu");
            // The free draw is spent before the spin, and the "n/3" label only refreshes when
            // RewardLogic calls UpdateUI.
            GameDataCall.Instance.LocalDataCall.FreeLotterys -= 1;
            LotterAni();
        }
    }

    public override ItemTrarns SetIiemTrans(Transform mtrans)
    {
        // Also captures each slot's Mask, which the highlight hooks toggle; every item needs Icon,
        // Text and Mask children.
        return new ItemTrarns()
        {
            Item = mtrans,
            Icon = mtrans.Find("Icon").GetImage(),
            Text = mtrans.Find("Text").GetText(),
            Mask = mtrans.Find("Mask"),
        };
    }
   
}
