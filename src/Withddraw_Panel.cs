/*
 * Withdraw screen that mirrors the player's red volume and its approximate yuan value from
 * GameData, and shows the volume needed for the current withdraw amount.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class Withddraw_Panel : MonoBehaviour
{
    [Header("红包卷显示")]
    public Text RedVolumeText;
    [Header("RMB显示")]
    public Text RmbText;
    [Header("退出按钮")]
    public Button CloseBtn;
    [Header("所需红包卷")]
    public Text NeedVolumeText;
    void Start()
    {
        GameData.Instance.GameRedVolume.Subscribe((value) => { RedVolumeText.text = value.ToString(); })
            .AddTo(this);
        GameData.Instance.GameRedVolume_RMB.Subscribe((value) => { RmbText.text = string.Format("约{0}元", value); })
            .AddTo(this);
        Withdraw_mgr.Instance.ChangeVlaue.Subscribe(value =>
        {
            // The amount is multiplied by GameData.GameVolumeRotaio and the int cast truncates
            // toward zero; for example, 0.35 times a ratio of 10 gives 3.
            NeedVolumeText.text = ((int) (value * GameData.GameVolumeRotaio)).ToString();
        });

        CloseBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            UIPanelManager.Instance.PopPanel();
        });
        RefreshUI();
    }

    public void RefreshUI()
    {


    }
}
