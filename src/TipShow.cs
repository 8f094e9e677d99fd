/*
 * Shows one tip text on screen and hides it after ShowTime seconds. Each new Show replaces the
 * text and cancels the earlier hide timer, so the newest tip always stays the full two seconds.
 * The Text component is found once and then cached.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 屏幕提示：文字显示在 GameCanvas/TipShow/Text 上，约2秒后消失，新的提示替换旧的
/// </summary>
public class TipShow
{
    private static TipShow mInstance;
    public static TipShow Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new TipShow();
            }
            return mInstance;
        }
    }

    private const float ShowTime = 2f;

    private Text mTipText;
    private IDisposable mHideTimer;

    public void Show(string message)
    {
        if (mTipText == null)
        {
            // Found on the first Show, so GameCanvas/TipShow must exist by then.
            mTipText = GameObject.Find("GameCanvas/TipShow").transform.Find("Text").GetText();
        }
        mTipText.text = message;
        mTipText.gameObject.SetActive(true);
        // Drawn above the panels.
        mTipText.transform.parent.SetAsLastSibling();

        if (mHideTimer != null)
        {
            mHideTimer.Dispose();
        }
        mHideTimer = Observable.Timer(TimeSpan.FromSeconds(ShowTime)).Subscribe(_ =>
        {
            mTipText.gameObject.SetActive(false);
        });
    }
}
