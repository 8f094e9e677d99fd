/*
 * Win screen that offers double the current game volume as a reward. SetInfo computes the reward
 * and starts a countdown that closes the panel and then runs the static callback set by
 * SetCallback. The video button stops the countdown and shows a rewarded ad with three outcomes.
 * All three close the panel and run the callback, but only the first grants the reward, after the
 * red-packet window is confirmed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Win_Panel : MonoBehaviour
{
    [Header("直接领取")]
    public Button Videobtn;
    [Header("倒计时文本")]
    public Text CountTimeInfo;
    [Header("奖励文本")]
    public Text RewardInfo;
    private int rewardVolume;
    /// <summary>
    /// The callback is static and cleared after each use, so it runs at most once per SetCallback.
    /// </summary>
    private static Action mCallback;
    private void Start()
    {
        Videobtn.onClick.AddListener(VideoBtnLogic);
    
    }

    public static void  SetCallback(Action callback)
    {
        mCallback = callback;
    }

    public void  SetInfo()
    {
        // For example, a volume of 150 gives a reward of 300.
        rewardVolume = MainGameMgr.Instance.mRedMain.GetGameVolume() * 2;
        UpdateUI();
    }


    private void UpdateUI()
    {
        float rwinfo = rewardVolume.GetRationValue(GameData.GameVolumeRotaio);
        RewardInfo.text = string.Format("+{0}元", rwinfo);
        StartCoroutine("IE_CountTime");
    }

    IEnumerator IE_CountTime()
    {
        WaitForSeconds delay = new WaitForSeconds(1);
        // The text shows 10, 9 and so on down to 1, one second each. The loop exits after the wait
        // that follows 1, so the panel closes about 10 seconds after starting.
        int maxTime = 10;
        do
        {
            CountTimeInfo.text = string.Format("{0}秒后自动关闭", maxTime);
            yield return delay;
            maxTime--;
        } while (maxTime != 0);

        UIPanelManager.Instance.PopPanel();
        if (mCallback != null)
        {
            mCallback();
        }
        mCallback = null;
        yield return null;
    }

    private void VideoBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        StopCoroutine("IE_CountTime");
        CountTimeInfo.text = null; 
        GameAdControl.Instance.ShowRwAd("level_win_video", new AndroidControl.Callback(() =>
        {
            MainGameMgr.Instance.mMainGame.OpenRedPanel_Three(rewardVolume,(click)=>
            {
                UIPanelManager.Instance.PopPanel();
                MainGameMgr.Instance.mMainGame.AddGameVolume(rewardVolume);
                GameVolumeInfoMgr.Instance.AddInfo("boss关卡奖励",rewardVolume);
                if (mCallback != null)
                {
                    mCallback();
                }

                mCallback = null;
            });
         
           
        }), new AndroidControl.Callback(() =>
        {
            UIPanelManager.Instance.PopPanel();
            if (mCallback != null)
            {
                mCallback();
            }

            mCallback = null;
        }), new AndroidControl.Callback(() =>
        {
            UIPanelManager.Instance.PopPanel();
            if (mCallback != null)
            {
                mCallback();
            }

            mCallback = null;
        }));
            
            
    }


    
}
