/*
 * Static facade that forwards each call to WeXin.WeChatContral.Instance, with results coming back
 * through callbacks. The ReactiveProperty fields hold user account state that other code sets and
 * observes. InitWecaht initializes the controller and, on early launches, asks it to clear server
 * coins, then stores the returned value in local game data.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using System;

public static class WechatInfo
{
    public static ReactiveProperty<string> UserName = new ReactiveProperty<string>();
    public static ReactiveProperty<string> UserUrl = new ReactiveProperty<string>();
    public static ReactiveProperty<Sprite> UserUrl_sprite = new ReactiveProperty<Sprite>();
    public static ReactiveProperty<int> User_ConverCoin = new ReactiveProperty<int>();
    public static ReactiveProperty<bool> mWexinIsLogin = new ReactiveProperty<bool>(false); 
    public static ReactiveProperty<string> mWithdrawHistoryData = new ReactiveProperty<string>();
    /// <summary>
    /// Plain auto-property; unlike the fields above, changes to it raise no notifications.
    /// </summary>
    public static bool IsRunWechatCall { get; set; }

    public static readonly int Rmb_ConverCoin_Ratio = 10000;

    public static void InitWecaht()
    {
        WeXin.WeChatContral.Instance.Init();
        // Applies only when EnterGames is 1 or less. The reply message is parsed into GameVolume
        // and saved, and the failure callback ignores the error.
        if(GameDataCall.Instance.LocalDataCall.EnterGames <= 1)
        {
            WeXin.WeChatContral.Instance.CleanServerCoins((message) =>
            {
                GameData.Instance.GameVolume =  TryParseExtension.TryParseInt(message);
                GameData.Instance.SaveData_LocalData();
            }, (faildInfo) =>
            {
            });
        }
    }
    public static void Login(Action<bool> callback = null)
    {
         // Callback defaults to null when the caller needs no result.
         WeXin.WeChatContral.Instance.Login(callback);
    }
    public static void PushConverCoin(int coins, int maxLv, Action<bool> callback)
    {
        WeXin.WeChatContral.Instance.PushCoins(coins, maxLv, callback);
    }
    public static void Withdraw(int coins, Action<bool> callback)
    {
        WeXin.WeChatContral.Instance.Withdraw(coins, callback);
    }
    public static void AddLocalWithdrawHistory(float value)
    {
        // The second argument is always 1 from here.
        WeXin.WeChatContral.Instance.AddWithdrawData(value, 1);
    }
    public static float GetWithdrawTarget()
    {
        return WeXin.WeChatContral.Instance.WithdrawTarget;
    }
    /// <summary>
    /// WithdrawBtn checks this list with Contains to decide whether an amount has already been
    /// withdrawn.
    /// </summary>
    public static List<float> GetWithdrawHisotryInfo()
    {
        return WeXin.WeChatContral.Instance.GetWithdrawInfo();
    }
    public static void Share_Text(string dir)
    {
        // Text sharing passes null for the two remaining arguments.
        WeXin.WeChatContral.Instance.Share(dir, null, null);
    }
    public static void Share_Web(string url,string tittle,string dir, int shareType)
    {
        WeXin.WeChatContral.Instance.Share_Web(url, tittle, dir, shareType);
    }
}
