/*
 * Drives one day tile of a sign-in panel from reactive state shared on SignInItemMgr.Instance.
 * Clicking a tile writes its Index into ClickIndex, and every tile's subscription then redraws as
 * selected or unselected. TodayIsHadSign decides signed or unsigned per tile against
 * TodaySignIndex, and IsShowSignReward triggers TodayReward. The State_ and TodayReward methods
 * are subclass hooks; the base versions only log or do nothing, and all subscriptions end with the
 * GameObject through AddTo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class SignIn_Item : MonoBehaviour
{
    public int Index;
    public Button ClickBtn;
    public Text IndexText;
    void Start()
    {
        ClickBtn.onClick.AddListener(delegate {
            AudioMgr.Instnace.PlayButton();
            // Every tile, including this one, receives the new index through the subscription
            // below, so selection is exclusive.
            SignInItemMgr.Instance.ClickIndex.Value = Index;
        });

        SignInItemMgr.Instance.ClickIndex.Subscribe(value => 
        {
            if (value == Index)
            {
                State_Click();
            }
            else
            {
                State_NoClick();
            }    
        }).AddTo(this);

        SignInItemMgr.Instance.TodayIsHadSign.Subscribe(isHadSignin => 
        {
            // TodaySignIndex is read each time the flag fires, not cached. With TodaySignIndex 3
            // and the flag false, days 1 and 2 show signed and days 3 and later show unsigned.
            var _todaySignIndex = SignInItemMgr.Instance.TodaySignIndex;
            if (Index < _todaySignIndex)
            {
                State_HadSignin();
            }
            else if(Index == _todaySignIndex)
            {
                if (isHadSignin)
                {
                    State_HadSignin();
                }
                else
                {
                    State_NoSignin();
                }
            }
            else
            {
                State_NoSignin();
            }
        }).AddTo(this);

        SignInItemMgr.Instance.IsShowSignReward.Subscribe(value =>
        {
            Debug.LogError(value);

            if (value)
            {
                // The reward hook gets today's index, not this tile's Index, so every tile
                // receives the same value.
                TodayReward(SignInItemMgr.Instance.TodaySignIndex);
            }
        }).AddTo(this);
        MStart();
    }

    /// <summary>
    /// Subclass hook called last in Start; the base labels the tile with its Index when IndexText
    /// is assigned.
    /// </summary>
    public virtual void MStart()
    {
        if(IndexText != null)
        {
            IndexText.text = string.Format("第{0}天", Index);
        }
    }
    public virtual void State_NoSignin()
    {
        Debug.LogError(string.Format("第{0}天:未签到" , Index));
    }
    public virtual void State_HadSignin()
    {
        Debug.LogError(string.Format("第{0}天:已签到", Index));
    }
    public virtual void State_Click()
    {

    }
    public virtual void State_NoClick()
    {

    }
    public virtual void TodayReward(int signIndex)
    {

    }
}
