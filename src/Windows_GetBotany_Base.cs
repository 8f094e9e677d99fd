/*
 * Popup that offers random plants, either free or for a video. Callers first call SetFreeInfo or
 * SetVideoInfo, which store the mode, the count and a click callback in static fields, and then
 * open the panel. UpdateUI shows the matching view, writes the count into both texts and shows the
 * icon of the next plant level to buy. Each button plays a sound and hands its button type to the
 * stored callback, which decides what follows; the popup neither closes itself nor grants
 * anything.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Windows_GetBotany_Base : MonoBehaviour
{
    [Header("关闭按钮")]
    public Button CloseBtn;

    [Header("奖励图标")]
    public Image RewardIcon;

    [Header("视频组件")]
    public VideoTrans MVideoTrans;

    [Header("免费组件")]
    public FreeTrans MFreeTrans;


    //控制是免费弹出还是视频弹出
    private static bool mIsShowVideo;
    //用来增加多少个随机植物
    private static int mAddValue;
    //用来监听的，不同类型点击
    private static Action<ButtonType> mCallback;




    public enum ButtonType
    {
        CloseBtn,
        VideoBtn,
        FreeBtn,
    }


    public static void SetFreeInfo(int addValue,Action<ButtonType> callback)
    {
        mIsShowVideo = false;
        mAddValue = addValue;
        mCallback = callback;
    }


    public static void SetVideoInfo(int addValue, Action<ButtonType> callback)
    {
        mIsShowVideo = true;
        mAddValue = addValue;
        mCallback = callback;
    }


    /// <summary>
    /// Ui刷新
    /// </summary>
    public virtual void UpdateUI()
    {
        // Only one view is visible, but both texts are filled below, so a change of mode needs
        // only a new Set call and a refresh.
        if (mIsShowVideo)
        {
            UIExtension.ShowCanvasGroup(MVideoTrans.mTrans);
            UIExtension.HideCanvasGroup(MFreeTrans.mTrans);
        }
        else
        {
            UIExtension.HideCanvasGroup(MVideoTrans.mTrans);
            UIExtension.ShowCanvasGroup(MFreeTrans.mTrans); 
        }
        MVideoTrans.Info.text = $"获得{mAddValue}个免费植物";
        MFreeTrans.Info.text = $"免费植物x{mAddValue}";
        // NextBuyBotanyLv is reactive; its current value is read once per refresh, so later
        // changes do not update the icon.
        UIExtension.SetImage(RewardIcon, MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(MainGameMgr.Instance.mMainGame.NextBuyBotanyLv.Value));
    }


    private void Start()
    {
        CloseBtn.onClick.AddListener(CloseBtnLogic);
        MVideoTrans.VideoBtn.onClick.AddListener(VideoTransLogic);
        MFreeTrans.GetBtn.onClick.AddListener(FreeTransLogic);
    }


    public virtual void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // Close and video clicks call the callback without a null check, so SetFreeInfo or
        // SetVideoInfo must have run first.
        mCallback(ButtonType.CloseBtn);
    }

    public virtual void VideoTransLogic()
    {
        AudioMgr.Instnace.PlayButton();
        mCallback(ButtonType.VideoBtn);
    }

    public virtual void FreeTransLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // A missing callback makes the free button play its sound and do nothing else.
        if (mCallback == null)
        {
            return;
        }
        mCallback(ButtonType.FreeBtn);
    }

    public virtual void SetRewardIcons()
    {

    }



    [System.Serializable]
    public class VideoTrans
    {
        public Transform mTrans;
        public Text Info;
        public Button VideoBtn;
    }
    [System.Serializable]
    public class FreeTrans
    {
        public Transform mTrans;
        public Text Info;
        public Button GetBtn;
    }

}
