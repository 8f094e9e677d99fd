/*
 * Shows the player's profile panel: name, ID and red-volume balance kept current through UniRx
 * subscriptions, plus login, withdraw, close and three share buttons. Start wires the buttons,
 * subscribes to the name and balance in PanelSetting, then subscribes to login state and avatar,
 * and finally hooks the share buttons. Each subscription is tied to this component with AddTo, so
 * it is disposed when the GameObject is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class PlayerInfo_Panel : MonoBehaviour
{
    public Button CloseBtn;
    public Button LoginWechatBtn;
    public Text NameText;
    public Text IDText;
    public Text RedVolumeText;
    public Button WithdrasPanelSkipBtn;

    public Image WeChatAvatar;
    [Serializable]
    public class ShareBtn
    {
        [Header("微信好友分享")]
        public Button WechatShareBtn;
        [Header("微信朋友圈分享")]
        public Button WeChatShare_FriendCircleBtn;
        [Header("QQ分享")]
        public Button QQShareBtn;
    }
    [Header("分享按钮")]
    public ShareBtn MShareBtns;
    private void Start()
    {
        CloseBtn.onClick.AddListener(CloseLogic);
        LoginWechatBtn.onClick.AddListener(LoginWechatLogic);
        WithdrasPanelSkipBtn.onClick.AddListener(WithdrasSkipLogic);
        PanelSetting();

        WechatInfo.mWexinIsLogin.Subscribe(value =>
        {
            Debug.LogError("微信是否处于登陆状态:" + value);
            // The login button is shown only while the player is not logged in.
            LoginWechatBtn.gameObject.SetActive(!value);
        }).AddTo(this); ;
        WechatInfo.UserUrl_sprite.Subscribe(value =>
        {
            // A null avatar keeps the previous sprite.
            if (value == null)
            {
                return;
            }
            WeChatAvatar.sprite = value;

        }).AddTo(this);
        IntiShareBtn();

    }
    #region Logic
    private void CloseLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
    }
    private void LoginWechatLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // Shows a tip instead of starting a second login while one is already active.
        if (WechatInfo.mWexinIsLogin.Value)
        {
            TipShow.Instance.Show("当前微信已经登陆");
            return;
        }
        WechatInfo.Login();
    }
    private void PanelSetting()
    {
        WechatInfo.UserName.Subscribe(value =>
        {
            Debug.LogError("PlayerInfo:" + value);
            // With no name, both texts show the unauthorized placeholder and no ID is created.
            if (StringExtension.IsNullOrEmpty(value))
            {
                NameText.text = "未授权";
                IDText.text = "未授权";
                return;
            }

            NameText.text = value;

            // Random_ID.GetRandomID(8) runs only while no PlayerID is stored, and its result is
            // saved to local data, so later name updates reuse the same ID.
            if (StringExtension.IsNullOrEmpty(GameDataCall.Instance.LocalDataCall.PlayerID))
            {
                GameDataCall.Instance.LocalDataCall.PlayerID = Random_ID.GetRandomID(8);
            }
            IDText.text = GameDataCall.Instance.LocalDataCall.PlayerID;

        }).AddTo(this);
        GameData.Instance.GameRedVolume.Subscribe(value =>
        {
            RedVolumeText.text = value.ToString();

        }).AddTo(this);

    }

    private void WithdrasSkipLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PushPanel(PanelType.WithdrawPanel);
    }
    #endregion
    /// <summary>
    /// The friend and friend-circle buttons both call Share_Wechat, with true for the first and
    /// false for the second. Listeners are added, not replaced, and Start calls this method once.
    /// </summary>
    public void IntiShareBtn()
    {
        MShareBtns.WechatShareBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            MainGameMgr.Instance.mMainGame.Share_Wechat(true);
        });
        MShareBtns.QQShareBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            MainGameMgr.Instance.mMainGame.Share_QQ();
        });
        MShareBtns.WeChatShare_FriendCircleBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            MainGameMgr.Instance.mMainGame.Share_Wechat(false);
        });
    }
}
