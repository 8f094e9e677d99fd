/*
 * Info tip popup with two icon variants. SetAttackInfo or SetAutomergeInfo stores the text, the
 * variant and a click callback in static fields before the panel opens. UpdateUI shows the icon
 * that matches the variant and writes the text. Both buttons pop the panel and then report Close
 * or GetBtn to the stored callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Windows_InfoTipBase : MonoBehaviour
{
    [Header("基础组件")]
    public BaseTrans MBaseTrans;

    private static string mDirInfo;
    private static bool mIsShowAttackinfo;
    /// <summary>
    /// Both button handlers call this without a null check, so one of the two setters must run
    /// before the panel can be clicked.
    /// </summary>
    private static Action<WindowsUnlockBase.Windows_Callback> btnCallback;


    public static void SetAttackInfo(string dirinfo, Action<WindowsUnlockBase.Windows_Callback> mbtncallbacl)
    {
        mDirInfo = dirinfo;
        mIsShowAttackinfo = true;
        btnCallback = mbtncallbacl;
    }

    public static void SetAutomergeInfo(string dirinfo, Action<WindowsUnlockBase.Windows_Callback> mbtncallbacl)
    {
        mDirInfo = dirinfo;
        mIsShowAttackinfo = false;
        btnCallback = mbtncallbacl;
    }




    /// <summary>
    /// Ui刷新
    /// </summary>
    public virtual void UpdateUI()
    {
        if (mIsShowAttackinfo)
        {
            UIExtension.ShowCanvasGroup(MBaseTrans.AttackIcon);
            UIExtension.HideCanvasGroup(MBaseTrans.AutoMerIcon);
            // string.Format with no arguments still parses the text as a format string, so any
            // literal braces in it must be doubled or the call throws FormatException.
            MBaseTrans.Info.text = string.Format(mDirInfo);
        }
        else
        {
            UIExtension.HideCanvasGroup(MBaseTrans.AttackIcon);
            UIExtension.ShowCanvasGroup(MBaseTrans.AutoMerIcon);
            MBaseTrans.Info.text = string.Format(mDirInfo);
        }
    }


    /// <summary>
    /// 初始化数据
    /// </summary>
    public virtual void Start()
    {
        MBaseTrans.CloseBtn.onClick.AddListener(CloseBtnLogic);
        MBaseTrans.Btn.onClick.AddListener(BtnLogic);
    }

    /// <summary>
    /// 关闭逻辑
    /// </summary>
    public virtual void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        // The callback runs only after PopPanel has returned.
        UIPanelManager.Instance.PopPanel();
        btnCallback(WindowsUnlockBase.Windows_Callback.Close);
    }


    public virtual void BtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
        // The main button follows the same pop-then-report order as close, differing only in the
        // value it reports.
        btnCallback(WindowsUnlockBase.Windows_Callback.GetBtn);
    }

    [System.Serializable]
    public class BaseTrans
    {
        public Text TittleInfo;
        public Text Info;
        public Transform AttackIcon;
        public Transform AutoMerIcon;
        public Button Btn;
        public Button CloseBtn;


    }




}
