/*
 * Shows the game_awaken interstitial each time GameStatue_RunForward turns true, unless a WeChat
 * call is running or IsPlayerAding is set.
 */
using UnityEngine;
using UniRx;
using System;

public class ListenAutoShowInitAD : MonoBehaviour
{

    /// <summary>
    /// Each call adds one more persistent listener, so calling it twice shows two ads per event.
    /// </summary>
    public static void AutoCreat()
    {
        GameObject mgameobje = new GameObject("ListenAutoShowInitAD");
        DontDestroyOnLoad(mgameobje);
        mgameobje.AddComponent<ListenAutoShowInitAD>();
    }

    // Start is called before the first frame update
    void Start()
    {

        // Skip(1) ignores the first value the stream emits. IsPlayerAding is cleared after each
        // true value, so it blocks only one show.
        ListenGameRunState.GameStatue_RunForward.Skip(1).Subscribe(value =>
        {
            //显示初始化广告
            if (value && !WechatInfo.IsRunWechatCall)
            {
                if (!GameAdControl.IsPlayerAding)
                {
                    GameAdControl.Instance.ShowIntAd("game_awaken");
                }

                GameAdControl.IsPlayerAding = false;
            }
        }).AddTo(this);
    }
}
