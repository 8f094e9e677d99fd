/*
 * Shows the player's share-bonus plant count, updated live from
 * GameShareRedInfoSender.PlayerShareBonus, with the subscription disposed along with this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

/// <summary>
/// Both buttons only close the panel.
/// </summary>
public class ShareSystem_Windonw_Get : MonoBehaviour
{
    [Header("拥有的分红信息")]
    public Text HaveInfo;
    [Header("关闭按钮")]
    public Transform CloseBtn;
    [Header("明日提醒我按钮")]
    public Transform TipBtn;
    
    void Start()
    {
        GameShareRedInfoSender.PlayerShareBonus.Subscribe((value) => { HaveInfo.text = string.Format("当前拥有分红植物: {0}", value); }).AddTo(this);

        CloseBtn.GetButton().onClick.AddListener(() => { UIPanelManager.Instance.PopPanel(); });
        // Here the remind button does the same as close, and neither button plays the click sound.
        TipBtn.GetButton().onClick.AddListener(() => { UIPanelManager.Instance.PopPanel(); });
    }

  
}
