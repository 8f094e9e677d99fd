/*
 * Base behaviour for an online-time reward panel. Start calls MStart first and then subscribes to
 * the minute and second counters of ReckonTime. Each minute updates the progress bar and calls
 * SetPanel, and each second calls ClickBtnSetting. The claim button runs GetReward, which pays the
 * next tier and raises the daily claim count.
 */
using Tool.Utils.Time;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;

public class GameOnLineBase : MonoBehaviour
{
    [Header("领取按钮")]
    public Button ClickBtn;

    [Header("进度条")]
    public Image SliderValue;

    [Header("当前进度")]
    public float SliderValueText;

    [Header("当前在线时长:分")]
    public int OnLineTime_M;
    [Header("当前在线时长:秒")]
    public int OnLineTime_S;
    private int AllTime;
    /// <summary>
    /// The base ClickBtnSetting leaves this unchanged, so a subclass has to set it before a claim
    /// can pass.
    /// </summary>
    protected bool MIsCanGetReward;

    void Start()
    {
        // Runs before the subscriptions because those fire at once with the current value, and
        // subclass SetPanel depends on data loaded in MStart.
        MStart();

        AllTime = ConfigMgr.Instance.GetOnLineAllMinute();
        Debug.Log("在线总时长:" + AllTime);

        ReckonTime.RunTime_Minute.Subscribe(
            (value) =>
            {
                // Progress is the number of minutes over the total; 15 of 60 gives 0.25. Values
                // above 1 are clamped by fillAmount.
                SetSlider((value / AllTime.IntToFloat()));
                SetPanel(value);
                OnLineTime_M = value;
            }).AddTo(this);

        ReckonTime.RunTime_Second.Subscribe((value) =>
       {
           OnLineTime_S = value;
           ClickBtnSetting(ReckonTime.RunTime_Minute.Value,value);
       }).AddTo(this);

        ClickBtn.onClick.AddListener(GetReward);
    }

    public virtual void MStart()
    {

    }
    public virtual void SetSlider(float value)
    {
        SliderValue.fillAmount = value;

        SliderValueText = SliderValue.fillAmount.GetFloat(2);
    }

    public virtual void SetPanel(int minute)
    {
    }

    public virtual void GetReward()
    {
        AudioMgr.Instnace.PlayButton();
        if (!MIsCanGetReward)
        {
            TipShow.Instance.Show("时间未到");
            return;
        }

        int hadGet = GameDataCall.Instance.DayDataCall.OnLineGetRewards;

        var Reward = ConfigMgr.Instance.GetOnLineReward_Index(hadGet + 1);

        TipShow.Instance.Show("奖励"+ Reward);

        MainGameMgr.Instance.mMainGame.AddGameVolume(Reward);
        GameVolumeInfoMgr.Instance.AddInfo("游戏在线奖励",Reward);

        // The count goes up after payment, and SetPanel then redraws the icons for the new tier.
        GameDataCall.Instance.DayDataCall.OnLineGetRewards += 1;
        SetPanel(ReckonTime.RunTime_Minute.Value);
    }

    public virtual void ClickBtnSetting(int runtTime_Mitnue ,int runTime_Seconds)
    {
    }
}
