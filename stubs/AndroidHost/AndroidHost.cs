// Stand-in for the Android host (the Unity activity, its ad SDK, Umeng/ReYun analytics and Toast), behind AndroidJava*.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only. Records every call made through AndroidJavaObject/AndroidJavaClass (also as a
    /// line in the player log, Debug.Log) and answers
    /// the activity's calls whose last argument is an AndroidJavaProxy on the next frame:
    /// ShowVideoAD invokes VideoResult ("onComplete" by default, or "onClose"/"onFail") with no
    /// arguments; any other method invokes "onMessage" with the string "true" (ready).
    /// Cleared when the player loop resets.
    /// </summary>
    public static class AndroidHost
    {
        internal const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";
        internal const string ToastClass = "android.widget.Toast";

        private struct Answer
        {
            public int Frame;
            public AndroidJavaProxy Proxy;
            public string Method;
            public object[] Args;
        }

        private static readonly List<Answer> queued = new List<Answer>();

        /// <summary>
        /// Every call, in order: (method name, arguments).
        /// </summary>
        public static List<(string Method, object[] Args)> Calls { get; } = new List<(string Method, object[] Args)>();

        /// <summary>
        /// The proxy method ShowVideoAD answers with: "onComplete", "onClose" or "onFail".
        /// </summary>
        public static string VideoResult = "onComplete";

        internal static AndroidJavaObject Activity { get; private set; } = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        static AndroidHost()
        {
            PlayerLoop.AddTicker(Deliver);
            PlayerLoop.Resetting += () =>
            {
                queued.Clear();
                Calls.Clear();
                VideoResult = "onComplete";
                Activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            };
        }

        /// <summary>
        /// Records the call and returns what the host answers (an AndroidJavaObject for
        /// getApplicationContext and Toast.makeText, otherwise null).
        /// </summary>
        internal static object Called(AndroidJavaObject target, string methodName, object[] args)
        {
            args = args ?? new object[0];
            Calls.Add((methodName, args));
            Debug.Log("AndroidHost: " + methodName + "(" + string.Join(", ", args) + ")");
            if (target.IsActivity)
            {
                if (args.Length > 0 && args[args.Length - 1] is AndroidJavaProxy proxy)
                {
                    bool video = methodName == "ShowVideoAD";
                    queued.Add(new Answer
                    {
                        Frame = Time.frameCount,
                        Proxy = proxy,
                        Method = video ? VideoResult : "onMessage",
                        Args = video ? new object[0] : new object[] { "true" }
                    });
                }
                if (methodName == "getApplicationContext")
                {
                    return new AndroidJavaObject("android.content.Context");
                }
            }
            if (target.ClassName == ToastClass && methodName == "makeText")
            {
                return new AndroidJavaObject(ToastClass);
            }
            return null;
        }

        /// <summary>
        /// The ticker: delivers the answers queued before this frame.
        /// </summary>
        private static void Deliver()
        {
            List<Answer> due = queued.FindAll(a => a.Frame < Time.frameCount);
            if (due.Count == 0)
            {
                return;
            }
            queued.RemoveAll(a => a.Frame < Time.frameCount);
            foreach (Answer answer in due)
            {
                try
                {
                    answer.Proxy.Invoke(answer.Method, answer.Args);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    PlayerLoop.Exceptions.Add(e);
                }
            }
        }
    }
}
