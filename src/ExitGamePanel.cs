/*
 * Panel with two buttons: one quits the application, the other pops the top panel off the UI panel
 * stack. Entering shows an interstitial ad tagged "exit_game" and a message ad, and leaving hides
 * the message ad.
 */
using UnityEngine;

/// <summary>
/// 退出游戏Panel脚本
/// </summary>
public class ExitGamePanel : BasePanel
{
    [Header("退出")]
    public Transform Btn_Continue;
    [Header("取消")]
    public Transform Btn_Cancel;

    /// <summary>
    /// Listeners are added in Start, so each instance wires its buttons once.
    /// </summary>
    public void Start()
    {
        Btn_Continue.GetButton().onClick.AddListener(() =>
        {
            ExitLogic();
        });

        Btn_Cancel.GetButton().onClick.AddListener(() =>
        {
            CancelLogic();
        });
    }

    private void CancelLogic()
    {
        UIPanelManager.Instance.PopPanel();
    }

    private void ExitLogic()
    {
        Application.Quit();
    }

    public override void OnEnter()
    {
        base.OnEnter();

        GameAdControl.Instance.ShowIntAd("exit_game");
        GameAdControl.Instance.ShowMessageAd("msg");

    }

    public override void OnExit()
    {
        base.OnExit();
        GameAdControl.Instance.HideMessageAd();

    }
}
