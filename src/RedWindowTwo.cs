/*
 * Fills a reward window's texts from Info and keeps the player's own volume line updated.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class RedWindowTwo : RedWindowsTowBase
{
    [Header("奖励红包卷")]
    public Text DefaultRewardVolumeInfo;

    [Header("我的红包卷")]
    public Text VolumeInfo;
    void Start()
    {
        // Fires at once and on each change, until this object is destroyed. The RMB figure is read
        // only at those moments, so if only the RMB value changes, the text is not refreshed.
        GameData.Instance.GameRedVolume.Subscribe((value) =>
        {
            VolumeInfo.text = string.Format("我的红包卷: {0}红包卷≈<color=#f1ff19>{1}</color>元",value, GameData.Instance.GameRedVolume_RMB.Value.GetFloat(2));
        }).AddTo(this);
    }

    public override void PanelInfoSetting()
    {
        RewardText.text = string.Format("{0}<size=50>  元</size>",Info.OpenDefaultReward.GetRationValue(GameData.GameVolumeRotaio));
        DefaultRewardVolumeInfo.text = string.Format("{0}红包卷",Info.OpenDefaultReward);
        VideoRewardText.text = string.Format("额外{0}红包卷",Info.videoAddCoins);
        TextInfo.text = Info.Dir;
    }

}
