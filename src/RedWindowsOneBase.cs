/*
 * Red-envelope window driven by one static OpenRedInfo. SetInfo stores the keys and callback, and
 * Start wires the two buttons. With no VideoKey, Open calls the callback directly; otherwise the
 * callback runs only from the ad callback, which also counts a watched video. Close calls the
 * callback first and then, if InitKey is set, shows the ShowIntAd ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RedWindowsOneBase : MonoBehaviour
{
    [Header("开红包按钮")]
    public Button OpenBtn;


    [Header("关闭界面按钮")]
    public Button CloseBtn;

    /// <summary>
    /// Static, so every window instance and subclass shares it. The listeners read it at click
    /// time, so the latest SetInfo wins.
    /// </summary>
    protected static OpenRedInfo Info = new OpenRedInfo();

    public static void SetInfo(string video, string initkey, System.Action<OpenRedInfo.CallbackType> callbackType)
    {
        Info.VideoKey = video;
        Info.InitKey = initkey;
        Info.callback = callbackType;
    }
    void Start()
    {
        OpenBtnLogic();
        CloseBtnLogic();
    }

    public virtual void OpenBtnLogic()
    {
        OpenBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            if (Info.VideoKey == null)
            {
                // The callback must be non-null, because Invoke on a null delegate throws.
                Info.callback.Invoke(OpenRedInfo.CallbackType.Open);
                return;
            }
            GameAdControl.Instance.ShowRwAd(Info.VideoKey,
                                                  new AndroidControl.Callback(()=>
                                                  {
                                                      MainGameMgr.Instance.mMainGame.AddLookVideos();
                                                      Info.callback(OpenRedInfo.CallbackType.Open);
                                                  }));
        });
    }

    public virtual void CloseBtnLogic()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            // The callback runs before the InitKey check, so it fires even when no ad key is set.
            Info.callback.Invoke(OpenRedInfo.CallbackType.Close);

            if (Info.InitKey == null)
            {
                Debug.LogWarning("没有配置插页ID");
                return;
            }
            GameAdControl.Instance.ShowIntAd(Info.InitKey);
        });
    }
}

/// <summary>
/// Plain holder of keys and callback. The parameterless constructor leaves all fields null, so Open
/// would take the no-video path.
/// </summary>
public class OpenRedInfo
{
    public enum CallbackType
    {
        Open,
        Close
    }
    public string VideoKey;
    public string InitKey;
    public System.Action<CallbackType> callback;

    public OpenRedInfo(string mVideoKey, string mInitkey, System.Action<CallbackType> mcallback)
    {
        VideoKey = mVideoKey;
        InitKey = mInitkey;
        callback = mcallback;
    }
    public OpenRedInfo()
    {

    }
}
