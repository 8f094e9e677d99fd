/*
 * Red-envelope window whose buttons work as in the base class, with added tracking of whether a
 * button was clicked and a hand-guide animation under Main/GuideHander.
 */
using UnityEngine;
using UnityEngine.Events;

public class RedWindowOne : RedWindowsOneBase
{
    public bool isClickBtn { get; private set; }
    Transform mGuideHander;
    /// <summary>
    /// Replaces the base handler without calling base, so only one listener is added. Every click
    /// resets the guide before continuing.
    /// </summary>
    public override void OpenBtnLogic()
    {
        OpenBtn.onClick.AddListener(() =>
        {
            UpdateClickBtnStat();

            AudioMgr.Instnace.PlayButton();
            if (Info.VideoKey == null)
            {
                Info.callback.Invoke(OpenRedInfo.CallbackType.Open);
                return;
            }
            GameAdControl.Instance.ShowRwAd(Info.VideoKey,
                                                  new AndroidControl.Callback(() =>
                                                  {
                                                      MainGameMgr.Instance.mMainGame.AddLookVideos();
                                                      Info.callback(OpenRedInfo.CallbackType.Open);
                                                  }));

        });

        HanderIconAnimation.Instance.KillSeq(mGuideHander);
    }

    public override void CloseBtnLogic()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            UpdateClickBtnStat();


            AudioMgr.Instnace.PlayButton();
            Info.callback.Invoke(OpenRedInfo.CallbackType.Close);

            if (Info.InitKey == null)
            {
                Debug.LogWarning("没有配置插页ID");
                return;
            }
            GameAdControl.Instance.ShowIntAd(Info.InitKey);
        });
    }

    /// <summary>
    /// Finds the guide on first use. This must run before ShowHanderGuide, which uses mGuideHander
    /// without looking it up.
    /// </summary>
    public void ResetClickBtn()
    {
        isClickBtn = false;
        if (mGuideHander == null)
        {
            mGuideHander = transform.Find("Main/GuideHander");
        }
        mGuideHander.HideCanvasGroup();
    }
    /// <summary>
    /// ResetClickBtn clears the flag, and it is set again right after, so after any click the flag
    /// is true.
    /// </summary>
    void UpdateClickBtnStat()
    {
        HanderIconAnimation.Instance.KillSeq(mGuideHander);
        ResetClickBtn();
        isClickBtn = true;
    }

    public void ShowHanderGuide()
    {

        Debug.LogError(">>>" + isClickBtn.ToString());
        // After a click the guide animation is not shown again until ResetClickBtn is called.
        if (isClickBtn)
        {
            return;
        }
        mGuideHander.ShowCanvasGroup();
        HanderIconAnimation.Instance.ShowClickAnimation(mGuideHander, new Vector3(0.8f, 0.8f, 0.8f), 0.3f, true);
    }
}
