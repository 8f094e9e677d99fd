/*
 * Home panel. On entry it strips its own CanvasGroup and Image, resets Main to unit scale and
 * shows the panel effect. Auto-merge pausing follows the stack: entering and resuming clear
 * IsPauseAutoMerge, and pausing sets it. Resuming also refreshes red task data first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 首页PanelBase
/// </summary>
public class MainPanel : BasePanel
{
    [Header("需要适配的对象")]
    public GameObject[] Fitobjs;

    protected override void MAwake()
    {
        base.MAwake();
        // The default fit offset is passed for the listed objects.
        MainGameMgr.Instance.mMainGame.UIFit(RedFit.Defalut, Fitobjs);
    }

    public override void OnEnter()
    {
        SetPanel();
        Main.localScale = Vector3.one;

        //基础动画效果
        PanelEffectMgr.Instance.ShowPanelEffect(PanelType.MainPanel);

        //恢复自动合成逻辑
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = false;
    }

    public override void OnPause()
    {
        PanelEffectMgr.Instance.HidePanelEffect(PanelType.MainPanel);

        //关闭自动合成逻辑
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = true;
    }

    public override void OnSume()
    {
        // Red task data is refreshed on every resume but not on first entry.
        RedPanel_DataMgr.Instance.GetTaskInfo();
        MainGameMgr.Instance.mMainGame.CheckRedTaskData();

        PanelEffectMgr.Instance.ShowPanelEffect(PanelType.MainPanel);

        //恢复自动合成逻辑
        MainGameMgr.Instance.mMainGame.IsPauseAutoMerge = false;
    }

    public override void OnExit()
    {
    }

    /// <summary>
    /// The CanvasGroup is made fully visible and interactive before it is destroyed. Destroy takes
    /// effect at the end of the frame, so those values hold until then. Because both components are
    /// checked for null, later entries find nothing to remove.
    /// </summary>
    private void SetPanel()
    {
        var canvas = GetComponent<CanvasGroup>();
        if (canvas != null)
        {
            canvas.alpha = 1;
            canvas.interactable = true;
            canvas.blocksRaycasts = true;
            Destroy(canvas);
        }

        var image = GetComponent<Image>();
        if (image != null)
        {
            Destroy(image);
        }
    }
}
