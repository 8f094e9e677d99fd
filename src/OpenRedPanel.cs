/*
 * Red packet panel over a RedWindowOne on the same GameObject. On entry it delays the close button
 * by 1.5 s, shows the message ad, resets the click button and schedules a hand guide. Pausing and
 * exiting hide the message ad, and resuming shows it again.
 */
using UniRx;
using UnityEngine;

/// <summary>
/// 开红包PanelBase脚本
/// </summary>
public class OpenRedPanel : BasePanel
{
    private RedWindowOne mPanel;

    protected override void MAwake()
    {
        base.MAwake();
        mPanel = GetComponent<RedWindowOne>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        MainGameMgr.Instance.mMainGame.SetBtnDelayShow(mPanel.CloseBtn.transform, 1.5f);
        GameAdControl.Instance.ShowMessageAd("msg");

        CheckIsShowHanderGuide();
    }

    public override void OnPause()
    {
        base.OnPause();
        GameAdControl.Instance.HideMessageAd();
    }

    public override void OnSume()
    {
        base.OnSume();
        GameAdControl.Instance.ShowMessageAd("msg");
    }

    public override void OnExit()
    {
        base.OnExit();
        GameAdControl.Instance.HideMessageAd();
    }

    private void CheckIsShowHanderGuide()
    {
        mPanel.ResetClickBtn();

        // The timer is tied to this object, not to the panel's stack state, so it still fires if
        // the panel is popped within two seconds while the object lives.
        Observable.Timer(System.TimeSpan.FromSeconds(2.0)).Subscribe(_ =>
        {
            mPanel.ShowHanderGuide();
        }).AddTo(this);
    }
}
