/*
 * Shows a hand hint two seconds after ShowThis is called. The hint hides and its icon animation
 * stops as soon as the screen-click stream reports a click on any object in CliclObj.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UniRx;
using UnityEngine.UI;
using System.Linq;
using System;

public class HanderListenClick : MonoBehaviour
{
    [Header("被监听的对象")]
    public GameObject[] CliclObj;

    private List<GameObject> mClickObjList;

    private bool mIsShow = false;

    private void Start()
    {
        // Copy of the inspector array, used only for the Contains check; duplicates or nulls are
        // kept as they are.
        mClickObjList = new List<GameObject>(CliclObj.Length);

        for (int i = 0; i < CliclObj.Length; i++)
        {
            mClickObjList.Add(CliclObj[i]);
        }

        ListenScreenBeClick.Instance.ScreenBeClickObj.Subscribe(value =>
        {
            if (mClickObjList.Contains(value))
            {
                mIsShow = false;
                this.transform.HideCanvasGroup();
                HanderIconAnimation.Instance.KillSeq(transform.Find("Icon"));
            }
            
        }).AddTo(this);
    }

    public void ShowThis()
    {
        mIsShow = true;
        // Hiding first makes a visible hint wait its two seconds again. Calling twice starts two
        // timers, and each one shows the hint if it is still flagged.
        this.transform.HideCanvasGroup();

        // The timer ends with this object; the flag check is what keeps a cancelled hint hidden.
        Observable.Timer(TimeSpan.FromSeconds(2.0)).Subscribe(_ =>
        {
            if (!mIsShow) return;

            this.transform.ShowCanvasGroup();
            HanderIconAnimation.Instance.ShowClickAnimation(transform, new Vector3(.5f, .5f, .5f), .3f, true);
        }).AddTo(this);
    }
}
