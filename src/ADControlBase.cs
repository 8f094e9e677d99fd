/*
 * Wraps the game's advertising, analytics and sharing calls as virtual methods that a subclass can
 * override. Most methods forward a native method name and arguments to the AndroidControl
 * singleton. A few instead fetch the running Unity activity through AndroidJavaClass and call a
 * method on it by name. Some methods act only when the platform is Android and do nothing
 * elsewhere, while others forward without checking the platform. Callbacks and Message objects are
 * handed straight to AndroidControl, which decides when they fire.
 */
using UnityEngine;
using Util;

public class ADControlBase
{

    #region  友盟统计
    /// <summary>
    /// Sends an analytics event carrying only an id; on any platform other than Android the call is
    /// dropped.
    /// </summary>
    public virtual void SendEvent(string id)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Singleton<AndroidControl>.Instance.CallUmengOnEvent(id);
        }
    }

    public virtual void SendEvent(string id, string value)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Singleton<AndroidControl>.Instance.CallUmengOnEvent(id, value);
        }
    }
    #endregion

    #region  信息流广告

    /// <summary>
    /// Passes the id to the native ShowMessageAD; HideMessageAd sends no arguments at all.
    /// </summary>
    public virtual void ShowMessageAd(string id)
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            Singleton<AndroidControl>.Instance.CallAndroidFunc("ShowMessageAD", id);
        }
    }

    public virtual void HideMessageAd()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Singleton<AndroidControl>.Instance.CallAndroidFunc("HideMessageAD");
        }
    }
    #endregion

    #region 开屏广告
    public virtual void ShowSplash(string key)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Looks up the current Unity activity and calls its ShowSplash by name, without going
            // through AndroidControl; the name must match a method on that activity, or the call
            // fails at runtime.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowSplash", key);
        }
    }
    #endregion

    #region 初始化广告状态
    public virtual void GetInitADSwithInfo(string initKey, AndroidControl.Message message)
    {
        // This has no platform guard, so the request reaches AndroidControl on every platform, and
        // the answer comes back through message rather than as a return value.
        Singleton<AndroidControl>.Instance.CallAndroidFunc_Message("GetInitADInfo", initKey, message);
    }
    #endregion

    #region Banner广告
    public virtual void ShowBanner(string key)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Uses the same activity lookup as ShowSplash, and the key goes straight to the
            // activity's ShowBanner.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowBanner", key);
        }
    }

    public virtual void HideBanner()
    {

        // Unlike ShowBanner, this goes through AndroidControl and has no platform check.
        Singleton<AndroidControl>.Instance.CallAndroidFunc("HideBanner");

    }
    #endregion

    #region 插屏广告
    public virtual void IsInterstitialReady(AndroidControl.Message message)
    {

        // Readiness is reported through message, not returned, so callers cannot test it inline
        // before calling ShowIntAd.
        Singleton<AndroidControl>.Instance.CallAndroidFunc_message("IsInterstitialReady", message);

    }

    /// <summary>
    /// 插屏广告
    /// </summary>
    /// <param name="id"></param>
    public virtual void ShowIntAd(string id)
    {
        Debug.LogError("广告_播放插屏:" + id);
        // The native method is named ShowInitAD, not ShowIntAd.
        Singleton<AndroidControl>.Instance.CallAndroidFunc("ShowInitAD", id);
    }
    #endregion

    #region 激励视频
    public virtual void IsRewardVideoReady(AndroidControl.Message message)
    {

        Singleton<AndroidControl>.Instance.CallAndroidFunc_message("IsRewardVideoReady", message);

    }
    /// <summary>
    /// 激励广告
    /// </summary>
    /// <param name="id">广告配置的激励</param>
    /// <param name="complete">激励广告观看完成事件</param>
    /// <param name="close">关闭广告事件</param>
    /// <param name="fail">激励广告失败事件</param>
    public virtual void ShowRwAd(string id, AndroidControl.Callback complete, AndroidControl.Callback close = null, AndroidControl.Callback fail = null)
    {
        Debug.LogError("测试_播放激励广告:" + id);
        // complete, close and fail are passed on unchanged, so close and fail arrive as null when
        // the caller leaves them out.
        Singleton<AndroidControl>.Instance.CallAndroidFunc("ShowVideoAD", id, complete, close, fail);
    }

    #endregion

    #region Items互动按钮
    public virtual void BugItem(string id, AndroidControl.Callback complete, AndroidControl.Callback fail = null)
    {
    }
    #endregion

    #region 统计在线时间


    public virtual void CountOnLineTime(long time)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // time goes to the activity's CountOnLineTime as a long.
            jo.Call("CountOnLineTime", time);
        }
    }
    #endregion

    /// <summary>
    /// 分享QQ好友
    /// </summary>
    public virtual void Share_QQ()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Calls ShareQQ on the current activity with a fixed link; off Android nothing is
            // shared.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Only the WeChat share's link; the activity shares that page.
            jo.Call("ShareQQ", "http://www.share-game.example/index.html");
        }
    }

    public virtual void Share_QQ_Ring()
    {

    }

    /// <summary>
    /// 友盟统计
    /// </summary>
    public virtual void UMStatistics(string id, string table = null)
    {
        Debug.LogWarning("友盟统计:\nid:" + id + "\ntable:" + table);
        // Forwards id and table under the name umengOnEvent; when table is left out, null is
        // passed on as is.
        Singleton<AndroidControl>.Instance.CallAndroidOnEvent("umengOnEvent", id, table);
    }

    public virtual void ReYun_CountOnLineTime(int milliseconds)
    {
        // milliseconds is an int, so it tops out at 2,147,483,647, which is about 24.8 days.
        Singleton<AndroidControl>.Instance.CallAndroidReYun("CountOnLineTime", milliseconds);
    }
}
