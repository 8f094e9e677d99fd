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

    private Transform mTipRoot;
    private IDisposable mHideTimer;

    public void Show(string message)
    {
        Text text = GetTipText();
        text.text = message;
        text.gameObject.SetActive(true);
        // Drawn above the panels.
        mTipRoot.SetAsLastSibling();

        if (mHideTimer != null)
        {
            mHideTimer.Dispose();
        }
        mHideTimer = Observable.Timer(TimeSpan.FromSeconds(ShowTime)).Subscribe(_ =>
        {
            if (text != null)
            {
                text.gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// The Text child of GameCanvas/TipShow; the object and its Text are created when missing.
    /// </summary>
    private Text GetTipText()
    {
        if (mTipRoot == null)
        {
            GameObject tipObj = GameObject.Find("GameCanvas/TipShow");
            if (tipObj == null)
            {
                tipObj = new GameObject("TipShow");
                GameObject canvas = GameObject.Find("GameCanvas");
                if (canvas != null)
                {
                    tipObj.transform.SetParent(canvas.transform, false);
                }
            }
            mTipRoot = tipObj.transform;
        }

        Transform textTrans = mTipRoot.Find("Text");
        if (textTrans == null)
        {
            textTrans = new GameObject("Text").transform;
            textTrans.SetParent(mTipRoot, false);
        }
        Text text = textTrans.GetComponent<Text>();
        if (text == null)
        {
            text = textTrans.gameObject.AddComponent<Text>();
        }
        return text;
    }
}
