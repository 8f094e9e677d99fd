/*
 * Shows the plant that sits in one slot. UpdateParkID reads the slot's plant type and level from
 * the map data manager and writes text into LvInfo. UpdateUI then sets the icon sprite for that
 * type and passes the slot and type to the spine controller.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class BotanyBase : MonoBehaviour
{
    //处于的植物坑位
    public int ParkID;
    //坑位类型
    public int BotanyID;
    //等级
    public int BotanyLv;
    [Header("Icon")]
    public UnityEngine.UI.Image Icon;
    [Header("Spine")]
    public BotanySpineContral MBotanySpineContral;
    [Header("等级")]
    public UnityEngine.UI.Text LvInfo;

    public void UpdateParkID(int parkID)
    {
        ParkID = parkID;
        var parkInfo=MapBotanyDataMgr.Instance.GetInfo(parkID);
        BotanyID = parkInfo.BotanyID;
        BotanyLv = parkInfo.BotanyLv;
        LvInfo.text = parkInfo.BotanyID.ToString();
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Icon may be left unassigned in the prefab; MBotanySpineContral is used without a check
        // and must be set.
        if (Icon!=null)
        {
            UIExtension.SetImage(Icon, MainGameMgr.Instance.mMainGame.GetSprite_botanyAttack(BotanyID));
        }

        MBotanySpineContral.SetBoxInfo(ParkID, BotanyID);
    }

}
