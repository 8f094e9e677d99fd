// Stand-in for the WeChat SDK and the game's coin/withdrawal server (WeXin.WeChatContral); no network.
using System;
using System.Collections.Generic;
using System.Reflection;
using BayatGames.SaveGamePro;
using UnityEngine;

namespace WeXin
{
    /// <summary>
    /// Keeps the server's state in `persistentDataPath/wechat_server.json` (loaded on first use and
    /// again after the player loop resets): whether the stand-in user is logged in, the coin
    /// balance and the local withdrawal history. Login, and every balance change while logged in,
    /// is shown in the game's static class WechatInfo, reached by name. Every call is a line in the
    /// player log (Debug.Log).
    /// </summary>
    public class WeChatContral
    {
        public const string StandInUserName = "微信用户";
        public const string StandInAvatarUrl = "http://avatar.example/wechat_user.png";

        public static WeChatContral Instance = new WeChatContral();

        /// <summary>
        /// Stand-in only: every share, in order. A text share (Share) has null Url and Title and
        /// ShareType -1; Share_Web passes its shareType (1 friend, 0 moments).
        /// </summary>
        public static List<(string Url, string Title, string Text, int ShareType)> Shares { get; } = new List<(string Url, string Title, string Text, int ShareType)>();

        /// <summary>
        /// The withdrawal target in yuan.
        /// </summary>
        public float WithdrawTarget = 0.3f;

        private class ServerState
        {
            public bool LoggedIn;
            public int Balance;
            public List<float> History = new List<float>();
        }

        /// <summary>Kept through the SaveGame stand-in: `<persistentDataPath>/wechat_server.json`.</summary>
        private const string StateKey = "wechat_server";
        private static ServerState state;

        static WeChatContral()
        {
            PlayerLoop.Resetting += () =>
            {
                state = null;
                Shares.Clear();
            };
        }

        private static ServerState State
        {
            get
            {
                if (state == null)
                {
                    state = SaveGame.Load<ServerState>(StateKey) ?? new ServerState();
                }
                return state;
            }
        }

        private static void SaveState()
        {
            SaveGame.Save(StateKey, State);
        }

        /// <summary>
        /// Loads the state; a user who logged in before is shown as logged in again.
        /// </summary>
        public void Init()
        {
            Log("Init()");
            if (State.LoggedIn)
            {
                ShowUser();
            }
        }

        /// <summary>
        /// The server balance becomes 0; onSuccess gets the new balance as text ("0").
        /// </summary>
        public void CleanServerCoins(Action<string> onSuccess, Action<string> onFail)
        {
            Log("CleanServerCoins()");
            State.Balance = 0;
            SaveState();
            ShowBalance();
            if (onSuccess != null)
            {
                onSuccess("0");
            }
        }

        /// <summary>
        /// Logs the stand-in user in, shows it in WechatInfo, then callback(true).
        /// </summary>
        public void Login(Action<bool> callback)
        {
            Log("Login()");
            State.LoggedIn = true;
            SaveState();
            ShowUser();
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary>
        /// Adds coins to the server balance.
        /// </summary>
        public void PushCoins(int coins, int maxLv, Action<bool> callback)
        {
            Log("PushCoins(" + coins + ", " + maxLv + ")");
            State.Balance += coins;
            SaveState();
            ShowBalance();
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary>
        /// callback(false) unless logged in and 0 &lt; coins &lt;= balance (a payment server pays
        /// only a positive amount the balance covers); otherwise the coins leave the balance and
        /// callback(true).
        /// </summary>
        public void Withdraw(int coins, Action<bool> callback)
        {
            Log("Withdraw(" + coins + ")");
            bool ok = State.LoggedIn && coins > 0 && coins <= State.Balance;
            if (ok)
            {
                State.Balance -= coins;
                SaveState();
                ShowBalance();
            }
            if (callback != null)
            {
                callback(ok);
            }
        }

        /// <summary>
        /// Records `count` withdrawals of `value` yuan in the local history.
        /// </summary>
        public void AddWithdrawData(float value, int count)
        {
            Log("AddWithdrawData(" + value + ", " + count + ")");
            for (int i = 0; i < count; i++)
            {
                State.History.Add(value);
            }
            SaveState();
        }

        /// <summary>
        /// The yuan amounts recorded by AddWithdrawData, in order.
        /// </summary>
        public List<float> GetWithdrawInfo()
        {
            Log("GetWithdrawInfo()");
            return new List<float>(State.History);
        }

        public void Share(string text, object arg2, object arg3)
        {
            Log("Share(" + text + ")");
            Shares.Add((null, null, text, -1));
        }

        public void Share_Web(string url, string tittle, string dir, int shareType)
        {
            Log("Share_Web(" + url + ", " + tittle + ", " + dir + ", " + shareType + ")");
            Shares.Add((url, tittle, dir, shareType));
        }

        private static void Log(string call)
        {
            Debug.Log("WeChat: " + call);
        }

        private static void ShowUser()
        {
            SetWechatInfo("UserName", StandInUserName);
            SetWechatInfo("UserUrl", StandInAvatarUrl);
            SetWechatInfo("UserUrl_sprite", Resources.Load<Sprite>("WeChat/wechat_avatar"));
            SetWechatInfo("mWexinIsLogin", true);
            SetWechatInfo("User_ConverCoin", State.Balance);
        }

        private static void ShowBalance()
        {
            if (State.LoggedIn)
            {
                SetWechatInfo("User_ConverCoin", State.Balance);
            }
        }

        /// <summary>
        /// Sets `WechatInfo.<field>.Value` when the game's WechatInfo class is loaded.
        /// </summary>
        private static void SetWechatInfo(string field, object value)
        {
            Type info = FindWechatInfo();
            FieldInfo fieldInfo = info == null ? null : info.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            object property = fieldInfo == null ? null : fieldInfo.GetValue(null);
            PropertyInfo valueProperty = property == null ? null : property.GetType().GetProperty("Value");
            if (valueProperty != null)
            {
                valueProperty.SetValue(property, value);
            }
        }

        private static Type FindWechatInfo()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType("WechatInfo", false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }
    }
}
