/*
 * Free-upgrade popup for a plant. UpdateUI resets to the video view and labels both views with the
 * current unlock level. Watching the rewarded ad switches to the free view and marks the upgrade
 * as earned. Closing pops the panel and, only if the upgrade was earned, raises the plant in the
 * main game's free-upgrade slot to the unlock level. The flag is then cleared, so a second close
 * does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Windows_FreeUpgradebase : MonoBehaviour
{
    [Header("植物Icon")]
    public Image ShowIcon;
    [Header("关闭按钮")]
    public Button CloseBtn;
    [Header("视频组件")]
    public VideoTrans MVideoTrans;
    [Header("免费组件")]
    public FreeTrans MFreeTrans;
    /// <summary>
    /// Set only in the rewarded-ad callback and cleared on close; UpdateUI does not reset it.
    /// </summary>
    private bool mIsUp;

    /// <summary>
    /// Ui刷新
    /// </summary>
    public virtual void UpdateUI()
    {
        // Every refresh starts from the video view, even if an earlier reward was already earned.
        UIExtension.HideCanvasGroup(MFreeTrans.mTrans);
        UIExtension.ShowCanvasGroup(MVideoTrans.mTrans);
        int botanyLv = GameData.Instance.BotanyUnlockLv;
        MFreeTrans.BotanyLv.text = $"{botanyLv}";
        MVideoTrans.BotanyLv.text = $"{botanyLv}";
        UIExtension.SetImage(ShowIcon, MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(botanyLv));

    }



    /// <summary>
    /// 初始化数据
    /// </summary>
    public virtual void Start()
    {
        MVideoTrans.Btn.onClick.AddListener(VideoLogic);
        CloseBtn.onClick.AddListener(CloseLogic);
        // Both the close button and the free view's get button run CloseLogic, so either one
        // applies an earned upgrade.
        MFreeTrans.GetBtn.GetButton().onClick.AddListener(CloseLogic);
    }

    /// <summary>
    /// 视频逻辑
    /// </summary>
    public virtual void VideoLogic()
    {
        AudioMgr.Instnace.PlayButton();
        GameAdControl.Instance.ShowRwAd("ggj_video", () =>
        {
            MainGameMgr.Instance.mMainGame.AddLookVideos();
            mIsUp = true;
            UIExtension.ShowCanvasGroup(MFreeTrans.mTrans);
            UIExtension.HideCanvasGroup(MVideoTrans.mTrans);
            // The shown gain is the unlock level minus FreeUpBotanyLv: unlock level 7 with
            // FreeUpBotanyLv 4 shows +3.
            MFreeTrans.AddInfo.text = string.Format("植物等级+{0}",GameData.Instance.BotanyUnlockLv - MainGameMgr.Instance.mMainGame.FreeUpBotanyLv);


        });
    }

    /// <summary>
    /// 关闭逻辑
    /// </summary>
    public virtual void CloseLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
        if (mIsUp)
        {
            mIsUp = false;
            // The slot and the target level are read at close time, not when the ad finished.
            MainGameMgr.Instance.mMainGame.UpBontayLv(MainGameMgr.Instance.mMainGame.FreeUpBotanyParkID, GameData.Instance.BotanyUnlockLv);
            
        }


    }



    [System.Serializable]
    public class VideoTrans
    {
        public Transform mTrans;
        public Text BotanyName;
        public Text BotanyLv;
        public Button Btn;

    }
    [System.Serializable]
    public class FreeTrans
    {
        public Transform mTrans;
        public Text BotanyName;
        public Text BotanyLv;
        public Text AddInfo;
        public Transform GetBtn;
        
    }
 
}
