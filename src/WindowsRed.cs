/*
 * Red-packet reward window built on WindowsUnlockBase. SetInfo stores the volume and callback
 * statically, and UpdateUI shows the volume and its yuan value through GetRationValue. The get and
 * close buttons each pop the panel first and then report which button was pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class WindowsRed : WindowsUnlockBase
{
    [Header("奖励金额")]
    public Text ReweardInfo;
    [Header("奖励红包卷")]
    public Text RewardVolumeInfo;
    [Header("领取按钮")]
    public Button GetBtn;
    private static int mVolumeInfo;

    private static Action<Windows_Callback> mCallbackType;

    public override void Start()
    {
        base.Start();
        GetBtn.onClick.AddListener(GetbtnLogic);
    }

    public static void SetInfo(int volumeInfo,Action<Windows_Callback> callbackType)
    {
        mVolumeInfo = volumeInfo;
        mCallbackType = callbackType;
    }

    private void GetbtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        UIPanelManager.Instance.PopPanel();
        mCallbackType(Windows_Callback.GetBtn);
    }

    public override void UpdateUI()
    {
        RewardVolumeInfo.text =string.Format("{0}红包卷",  mVolumeInfo);
        ReweardInfo.text = string.Format("{0}元", mVolumeInfo.GetRationValue(GameData.GameVolumeRotaio));
    }

    /// <summary>
    /// This override does not call base, so closing here plays no click sound.
    /// </summary>
    public override void ClosebtnLogic()
    {
        UIPanelManager.Instance.PopPanel();
        mCallbackType(Windows_Callback.Close);
    }
}
