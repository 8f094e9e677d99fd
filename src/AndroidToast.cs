/*
 * Shows a native Android toast through Unity's Java bridge after logging the message. Any
 * exception from the Java calls is caught and dropped, so a failed toast leaves only the log line.
 */
using UnityEngine;

public class AndroidToast
{
	public enum eToastType{
		eShort =0,
		eLong = 1,
	}

    /// <summary>
    /// 原生android弹框工具
    /// </summary>
    /// <param name="str"></param>
    /// <param name="type"></param>
    public static void Toast(string str,eToastType type) 
    {
        Debug.Log("Toast:"+ str);
        try
        {
		    AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
		    AndroidJavaClass unityplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		    AndroidJavaObject currentActivity = unityplayer.GetStatic<AndroidJavaObject>("currentActivity");
		    // The enum is cast to its int value, 0 or 1, and passed as makeText's duration
		    // argument.
		    AndroidJavaObject jo= toast.CallStatic<AndroidJavaObject>("makeText", currentActivity.Call<AndroidJavaObject>("getApplicationContext"), str,(int)type);
		    jo.Call("show");
        }
        catch (System.Exception)
        {
        }
	}
}
