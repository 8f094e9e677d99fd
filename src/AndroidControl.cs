using UnityEngine;

/// <summary>
/// 安卓桥接: 调用当前 Activity 的方法; 安卓端通过 AndroidJavaProxy 回调结果
/// (视频: onComplete/onClose/onFail, 查询: onMessage(string))
/// </summary>
public class AndroidControl
{
    public delegate void Callback();
    public delegate void Message(string message);

    /// <summary>
    /// The current activity, looked up on every call.
    /// </summary>
    private AndroidJavaObject GetActivity()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void CallAndroidFunc(string funcName)
    {
        GetActivity().Call(funcName);
    }

    public void CallAndroidFunc(string funcName, string arg)
    {
        GetActivity().Call(funcName, arg);
    }

    /// <summary>
    /// The host answers through the proxy; close and fail may be null.
    /// </summary>
    public void CallAndroidFunc(string funcName, string arg, Callback complete, Callback close, Callback fail)
    {
        GetActivity().Call(funcName, arg, new VideoCallback(complete, close, fail));
    }

    public void CallAndroidFunc_Message(string funcName, string arg, Message message)
    {
        GetActivity().Call(funcName, arg, new MessageCallback(message));
    }

    public void CallAndroidFunc_Message(string funcName, Message message)
    {
        GetActivity().Call(funcName, new MessageCallback(message));
    }

    /// <summary>
    /// Same as CallAndroidFunc_Message (the other spelling).
    /// </summary>
    public void CallAndroidFunc_message(string funcName, Message message)
    {
        CallAndroidFunc_Message(funcName, message);
    }

    #region 统计
    public void CallUmengOnEvent(string id)
    {
        GetActivity().Call("umengOnEvent", id);
    }

    public void CallUmengOnEvent(string id, string value)
    {
        GetActivity().Call("umengOnEvent", id, value);
    }

    public void CallAndroidOnEvent(string funcName, string id, string table)
    {
        GetActivity().Call(funcName, id, table);
    }

    public void CallAndroidReYun(string funcName, int value)
    {
        GetActivity().Call(funcName, value);
    }
    #endregion

    /// <summary>
    /// Rewarded-video callback: the host calls onComplete, onClose or onFail; a null callback is
    /// skipped.
    /// </summary>
    private class VideoCallback : AndroidJavaProxy
    {
        private Callback mComplete;
        private Callback mClose;
        private Callback mFail;

        public VideoCallback(Callback complete, Callback close, Callback fail) : base("com.unity3d.player.VideoCallback")
        {
            mComplete = complete;
            mClose = close;
            mFail = fail;
        }

        void onComplete()
        {
            if (mComplete != null)
            {
                mComplete();
            }
        }

        void onClose()
        {
            if (mClose != null)
            {
                mClose();
            }
        }

        void onFail()
        {
            if (mFail != null)
            {
                mFail();
            }
        }
    }

    /// <summary>
    /// Query callback: the host answers with one string through onMessage.
    /// </summary>
    private class MessageCallback : AndroidJavaProxy
    {
        private Message mMessage;

        public MessageCallback(Message message) : base("com.unity3d.player.MessageCallback")
        {
            mMessage = message;
        }

        void onMessage(string message)
        {
            if (mMessage != null)
            {
                mMessage(message);
            }
        }
    }
}
