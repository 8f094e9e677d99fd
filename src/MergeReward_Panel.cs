/*
 * Specializes the merge-reward panel in two ways: each reward row is drawn by sprite and
 * visibility rather than by button text, and claiming goes through a reward popup that credits
 * game volume. Three of the overrides only forward to the base. The real change is Update_BtnUI,
 * which the base UpdateUI calls. After a claim, the saved state for that level becomes GetReward,
 * and UpdateUI redraws every row and the slider.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MergeReward_Panel : MergeReward_Panel_Base
{
    /// <summary>
    /// Index 0 is the locked button sprite and index 1 the claimable one, so the array needs at
    /// least two entries.
    /// </summary>
    [Header("按钮类型图集")]
    public Sprite[] BtnStateSprite;
    #region Override
    public override void CloseBtnLogic()
    {
        base.CloseBtnLogic();
    }

    public override ItemClass SetItemTrans(Transform eampItem)
    {
        return base.SetItemTrans(eampItem);
    }
    public override void UpdateSliderUI()
    {
        base.UpdateSliderUI();
    }
    /// <summary>
    /// Does not call the base version, so BtnText is never written here; a row's state shows only
    /// through its sprite, its interactability and the swap between the button and HadGetIcon.
    /// </summary>
    public override void Update_BtnUI()
    {
        foreach (var eampMergeData in MergeRewardDataMgr.Instance.GetMergeDataList())
        {
            ItemClass eampItemClass = mDic_lv_itemClass.TryGet(eampMergeData.Lv);
            switch (eampMergeData.State)
            {
                case ButtonState.NoComplete:
                    eampItemClass.Btn.transform.ShowCanvasGroup();
                    eampItemClass.HadGetIcon.HideCanvasGroup();
                    eampItemClass.Btn.transform.GetImage().SetImage(BtnStateSprite[0]);
                    eampItemClass.Btn.interactable = false;
                    break;
                case ButtonState.Complete:
                    eampItemClass.Btn.transform.ShowCanvasGroup();
                    eampItemClass.HadGetIcon.HideCanvasGroup();
                    eampItemClass.Btn.transform.GetImage().SetImage(BtnStateSprite[1]);
                    eampItemClass.Btn.interactable = true;
                    // Clearing first keeps a single listener per button even though UpdateUI can
                    // run this method many times.
                    eampItemClass.Btn.onClick.RemoveAllListeners();
                    // In C# the foreach variable is a fresh copy on each pass, so each listener
                    // keeps its own row's level and reward.
                    eampItemClass.Btn.onClick.AddListener(() =>
                    {
                        AudioMgr.Instnace.PlayButton();

                        UmengDisMgr.Instance.CountOnPeoples("get_40", eampMergeData.Lv.ToString());
                        // The amount shown here and credited later is RewardNums times
                        // GameVolumeRotaio; for example, 5 and 100 give 500.
                        MainGameMgr.Instance.mMainGame.OpenRedPanel_Two("blsh_video", null, eampMergeData.RewardNums * GameData.GameVolumeRotaio, 0, false, false, true, true, false, null, (click) => {
                            switch (click)
                            {
                                default:
                                    break;
                                case RedWindowTwoInfo.CallbackType.Close:
                                    UIPanelManager.Instance.PopPanel();
                                    break;
                                // Free and video claims do the same work: pop the panel, add the
                                // amount, log it, mark the level GetReward so its button hides,
                                // and redraw.
                                case RedWindowTwoInfo.CallbackType.FreeGet:
                                    UIPanelManager.Instance.PopPanel();
                                    int showValue = eampMergeData.RewardNums * GameData.GameVolumeRotaio;
                                    MainGameMgr.Instance.mMainGame.AddGameVolume(showValue);
                                    GameVolumeInfoMgr.Instance.AddInfo("必领40元奖励", showValue);
                                    MergeRewardDataMgr.Instance.SetMergeData(eampMergeData.Lv, ButtonState.GetReward);
                                    UpdateUI();
                                    break;
                                case RedWindowTwoInfo.CallbackType.VideoGet:
                                    UIPanelManager.Instance.PopPanel();
                                    int showValue2 = eampMergeData.RewardNums * GameData.GameVolumeRotaio;
                                    MainGameMgr.Instance.mMainGame.AddGameVolume(showValue2);
                                    GameVolumeInfoMgr.Instance.AddInfo("必领40元奖励", showValue2);
                                    MergeRewardDataMgr.Instance.SetMergeData(eampMergeData.Lv, ButtonState.GetReward);
                                    UpdateUI();
                                    break;
                                // These callbacks leave the panels and the saved state unchanged.
                                case RedWindowTwoInfo.CallbackType.VideoAddBtn:
                                case RedWindowTwoInfo.CallbackType.Other:
                                    break;
                            }
                        });
                    });
                    break;
                // Claimed rows hide the button and show the HadGetIcon marker instead.
                case ButtonState.GetReward:
                    eampItemClass.Btn.transform.HideCanvasGroup();
                    eampItemClass.HadGetIcon.ShowCanvasGroup();
                    break;
            }
        }
    }
    #endregion
}
